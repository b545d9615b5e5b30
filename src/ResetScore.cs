/*
 * Runs on start. When Reset is ticked it wipes all PlayerPrefs. It then writes the nine medal
 * thresholds (bronze, silver and gold for Classic, Fun and Warrior) under "ValueMedaille..." keys,
 * overwriting any stored values, so the Inspector values always apply. Finally Opti chooses a
 * quality level from the platform and the system memory.
 */
using UnityEngine;

public class ResetScore : MonoBehaviour 
{

	public bool Reset; 

	public int MedailleBronzeClassic = 500;
	public int MedailleArgentClassic = 1000;
	public int MedailleOrClassic = 2000;

	public int MedailleBronzeFun = 500;
	public int MedailleArgentFun = 1000;
	public int MedailleOrFun = 2000;

	public int MedailleBronzeWarrior = 500;
	public int MedailleArgentWarrior = 1000;
	public int MedailleOrWarrior = 2000;

	// Use this for initialization
	void Start () 
	{
		if(Reset)

		{

					// DeleteAll clears every saved key, including saved scores and settings, not
					// only the medal values.
					PlayerPrefs.DeleteAll ();

		}

		PlayerPrefs.SetInt("ValueMedailleBronzeClassic", MedailleBronzeClassic);
		PlayerPrefs.SetInt("ValueMedailleBronzeFun", MedailleBronzeFun);
		PlayerPrefs.SetInt("ValueMedailleBronzeWarrior", MedailleBronzeWarrior);

		PlayerPrefs.SetInt("ValueMedailleArgentClassic", MedailleArgentClassic);
		PlayerPrefs.SetInt("ValueMedailleArgentFun", MedailleArgentFun);
		PlayerPrefs.SetInt("ValueMedailleArgentWarrior", MedailleArgentWarrior);

		PlayerPrefs.SetInt("ValueMedailleOrClassic", MedailleOrClassic);
		PlayerPrefs.SetInt("ValueMedailleOrFun", MedailleOrFun);
		PlayerPrefs.SetInt("ValueMedailleOrWarrior", MedailleOrWarrior);
	
		Opti();
	}

	/// <summary>
	/// systemMemorySize is in megabytes, and the levels are indices into the project's
	/// QualitySettings list. For example, an Android device reporting 1024 MB passes the 800 test
	/// but not the 1600 one and gets level 2. An iPhone with 300 MB or more gets level 4 from
	/// either upper branch. Other platforms need 1400 MB for level 3 and get 1 otherwise.
	/// </summary>
	void Opti()
	{
				 if(Application.platform == RuntimePlatform.Android)
				 {
				 	if(SystemInfo.systemMemorySize >= 1600)
					{
						QualitySettings.SetQualityLevel(4);
					}
					else if (SystemInfo.systemMemorySize >= 800)
					{
						QualitySettings.SetQualityLevel(2);
					}
					else
					{
						QualitySettings.SetQualityLevel(1);
					}
				 }
				 

				 else if(Application.platform == RuntimePlatform.IPhonePlayer)
				 {
				 	if (SystemInfo.systemMemorySize >= 600)
					{
						QualitySettings.SetQualityLevel(4);
					}
					else if (SystemInfo.systemMemorySize >= 300)
					{
						QualitySettings.SetQualityLevel(4);
					}
					else
					{
						QualitySettings.SetQualityLevel(1);
					}
				 }
				 else
				 {
					   if(SystemInfo.systemMemorySize >= 1400)
					{
					QualitySettings.SetQualityLevel(3);

					}

					else
					{
					QualitySettings.SetQualityLevel(1);
					}
				 }
		
	}

}
