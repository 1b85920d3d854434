using UnityEngine;
using System.IO;
/// <summary>
/// Top-five table stored in the working directory as "name,score" lines, best score first.
/// </summary>
public class Highscore : MonoBehaviour {
	string[] names;
	int[] scores;
	string NameTyped = string.Empty;
	// Use this for initialization
	void Start ()
	{
		names = new string[5]{"No one","No one","No one","No one","No one"};
		scores = new int[5];
		// The first run writes five "No one,0" lines so the file always exists after this.
		if(!File.Exists("hiscores"))
		{
			WriteToFile();
		}
		else
		{
			ReadFile();
		}
	}
	
	void WriteToFile()
	{
		StreamWriter writer = new StreamWriter("hiscores");
		for(int i = 0; i < 5; i++)
		{
			writer.WriteLine(names[i] + "," + scores[i]);
		}
		writer.Close();
	}
	
	void ReadFile()
	{
		if(!File.Exists("hiscores"))
		{
			return;
		}
		using(StreamReader reader = new StreamReader("hiscores"))
		{
			for(int i = 0; i < 5; i++)
			{
				string line = reader.ReadLine();
				// The score follows the last comma, so a name may hold commas of its own.
				int comma = line.LastIndexOf(',');
				names[i] = line.Substring(0, comma);
				scores[i] = int.Parse(line.Substring(comma + 1));
			}
		}
	}
	
	void AddScore(string Name,int Score)
	{
		int index = 5;
		// Scanning from the bottom leaves index at the highest slot this score beats; 5 means it
		// beats none.
		for(int i= 4; i >-1; i--)
		{
			if(Score > scores[i])
			{
				index = i;
			}
		}
		if(index > 4)
		{
			return;
		}
		// Lower entries move down one place and the last one falls off.
		for(int i = 4; i > index; i--)
		{
			names[i] = names[i-1];
			scores[i]= scores[i-1];
		}
		names[index] = Name;
		scores[index] = Score;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(5,5,200,50),"Return"))
		{
			// -1 marks that there is no score waiting to be entered.
			SpawningBehaviour.hiscore = -1;
			Application.LoadLevel(0);
		}
		for(int i = 0; i < 5; i++)
		{
			GUI.Label(new Rect(5,60+i*35,200,30),names[i] + ": " + scores[i]);
		}
		// Only a survival time that, rounded to whole seconds, is above fifth place offers a name entry.
		if(Mathf.RoundToInt(SpawningBehaviour.hiscore) > scores[4])
		{
			GUI.Label(new Rect(5,235,200,30),"Your name (" + Mathf.RoundToInt(SpawningBehaviour.hiscore) + "): ");
			NameTyped = GUI.TextField(new Rect(210,235,200,30),NameTyped);
			if(GUI.Button(new Rect(415,235,200,30),"Submit"))
			{			
				AddScore(NameTyped, Mathf.RoundToInt(SpawningBehaviour.hiscore));
				SpawningBehaviour.hiscore = -1;
				NameTyped = string.Empty;
				WriteToFile();
			}
		}
	}
}
