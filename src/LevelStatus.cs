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

		// Fixed absolute path; on a machine without it the file check fails and every unlock stays
		// at 0.
		saveLoc = @"C:\Project\HoodieNinja\LevelStat.unl";

		if (File.Exists (saveLoc))
		{
			StreamReader myFile = new StreamReader (saveLoc);
			string text = myFile.ReadToEnd();

			// Each check only tests that a key name appears in the file text and assigns nothing.
			if (text.Contains("unlockLevel_1_2"))
			{
			}
			if (text.Contains("unlockLevel_2_1"))
			{
			}
			if (text.Contains("unlockLevel_2_2"))
			{
			}
			
			if (text.Contains("unlockLevel_3_1"))
			{
			}
			if (text.Contains("unlockLevel_3_2"))
			{
			}
					
			if (text.Contains("unlockLevel_4_1"))
			{
			}
			if (text.Contains("unlockLevel_4_2"))
			{
			}
			
		}

	}

	/// <summary>
	/// The DoSaveUnlock methods have empty bodies and can be called freely.
	/// </summary>
	public void DoSaveUnlock_1_2()
	{
	}


	public void DoSaveUnlock_2_1()
	{
	}

	public void DoSaveUnlock_2_2()
	{
	}

	public void DoSaveUnlock_3_1()
	{
	}

	public void DoSaveUnlock_3_2()
	{
	}

	public void DoSaveUnlock_4_1()
	{
	}

	public void DoSaveUnlock_4_2()
	{
	}

}
