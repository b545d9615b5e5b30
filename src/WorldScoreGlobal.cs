using UnityEngine;

/* Script placé dans le prefab Alimentation_Separator
On le place dans le Prefab pour que le score soit instancié dans TOUTES les scènes,
et ainsi garder une valeur cohérente du score. */

public class WorldScoreGlobal : MonoBehaviour 
{
	public string Monde = "ScoreMonde";

	public static WorldScoreGlobal instance;

	
	static int iScoreGlobal;	
	
	int zero;


	void Start()
	{
		instance = this;
		// Key is Monde plus the current mode, e.g. "ScoreMondeClassic"; a missing key reads 0 and
		// shows "0".
		if(PlayerPrefs.GetInt(Monde+PlayerPrefs.GetString("Mode")) > 0)
		{
			GetComponent<TextMesh>().text = PlayerPrefs.GetInt(Monde+PlayerPrefs.GetString("Mode")).ToString();
		}
		else
		{
			GetComponent<TextMesh>().text = zero.ToString();
		}
	}
	
	public bool SaveScore(int _Score, string _Monde) // False = mauvais score, True = meilleur score
	{
		
		// Saves only a positive score at least equal to the stored one; a tie counts as a best
		// score and returns true.
		if(_Score >= PlayerPrefs.GetInt(_Monde) && _Score > 0)
		{
			PlayerPrefs.SetInt(_Monde,_Score);
			return true;
		}
		
		return false;
	}

	public int GetScores(string _Monde)
	{
		return PlayerPrefs.GetInt(_Monde);
	}
			
}
