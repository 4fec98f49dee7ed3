using UnityEngine;
using System.Linq;
using System.IO;

public class LevelStatus : MonoBehaviour {

	
	public int unlockLevel_1_2 = 0; // how many levels unlocked

	public int unlockLevel_2_1 = 0; // how many levels unlocked

	public int unlockLevel_2_2 = 0; // how many levels unlocked

	public int unlockLevel_3_1 = 0; // how many levels unlocked

	public int unlockLevel_3_2 = 0; // how many levels unlocked

	public int unlockLevel_4_1 = 0; // how many levels unlocked

	public int unlockLevel_4_2 = 0; // how many levels unlocked

	private string saveLoc;

	void Awake () 
	{

		// The app's own data folder, which every device has.
		saveLoc = Path.Combine (Application.persistentDataPath, "LevelStat.unl");

		if (File.Exists (saveLoc))
		{
			StreamReader myFile = new StreamReader (saveLoc);
			string text = myFile.ReadToEnd();
			myFile.Close();

			// Each key written by a DoSaveUnlock method unlocks its level.
			if (text.Contains("unlockLevel_1_2"))
			{
				unlockLevel_1_2 = 1;
			}
			if (text.Contains("unlockLevel_2_1"))
			{
				unlockLevel_2_1 = 1;
			}
			if (text.Contains("unlockLevel_2_2"))
			{
				unlockLevel_2_2 = 1;
			}
			
			if (text.Contains("unlockLevel_3_1"))
			{
				unlockLevel_3_1 = 1;
			}
			if (text.Contains("unlockLevel_3_2"))
			{
				unlockLevel_3_2 = 1;
			}
					
			if (text.Contains("unlockLevel_4_1"))
			{
				unlockLevel_4_1 = 1;
			}
			if (text.Contains("unlockLevel_4_2"))
			{
				unlockLevel_4_2 = 1;
			}
			
		}

	}

	/// <summary>
	/// Each DoSaveUnlock method unlocks its level and adds its key to the save file.
	/// </summary>
	public void DoSaveUnlock_1_2()
	{
		unlockLevel_1_2 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_1_2\n");
	}


	public void DoSaveUnlock_2_1()
	{
		unlockLevel_2_1 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_2_1\n");
	}

	public void DoSaveUnlock_2_2()
	{
		unlockLevel_2_2 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_2_2\n");
	}

	public void DoSaveUnlock_3_1()
	{
		unlockLevel_3_1 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_3_1\n");
	}

	public void DoSaveUnlock_3_2()
	{
		unlockLevel_3_2 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_3_2\n");
	}

	public void DoSaveUnlock_4_1()
	{
		unlockLevel_4_1 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_4_1\n");
	}

	public void DoSaveUnlock_4_2()
	{
		unlockLevel_4_2 = 1;
		File.AppendAllText (saveLoc, "unlockLevel_4_2\n");
	}

}
