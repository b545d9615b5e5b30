/*
 * Posts the player's stored score for the current world and mode to a Facebook feed when clicked.
 * A click first reads the level and score, then CallFBLogin starts FB.Init if needed, asks for a
 * publish_actions login, and calls CallFBFeed once logged in. That call comes directly, from
 * LoginCallback, or from OnInitComplete after a deferred init. CallFBFeed enables BC, and the feed
 * Callback disables it again.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Facebook;

public sealed class FacebookToolsScore : MonoBehaviour
{
	public GUIStyle textStyle = new GUIStyle();
	
	public string FeedToId = string.Empty;
	private string FeedLink = "http://www.gamemaker.example/";
	private string FeedLinkName = "Tidy Up!";
	private string FeedLinkCaption = "Viens Battre mon score.";
	
	private string Monde = string.Empty;
	private string Mode = string.Empty;
	
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;
	
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	
	public string FeedReference = string.Empty;
	
	public bool IncludeFeedProperties;
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	public string ApiQuery = string.Empty;
	
	private string lastResponse = string.Empty;
	
	public bool isInit = false;
	public bool isLogged = false;
	
	private	Texture2D lastResponseTexture;
	
	public static FacebookToolsScore instance = null;
	
	private bool bInitEnCours = false;
	
	private static Dictionary<string, int> bt;
	
	private Sprite spriteActu;
	public BoxCollider BC;
	
	int Score;
	string level;
	
	void Awake()
	{
	    instance = this;
	}

	public void Start()
	{
		// FB.Init is called here only when FacebookTools reports that it has not run yet.
		isInit = FacebookTools.isInit;
		if (!isInit)
		{
		FB.Init(OnInitComplete, OnHideUnity);
		}
	}	

	void OnMouseUpAsButton(){ Lvl(); CallFBLogin(); }
	void OnClick(){ Lvl(); CallFBLogin(); }
	
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;

		// bInitEnCours marks an init started by a click, so the login that was waiting for it
		// resumes here.
		if (bInitEnCours)
		{
			bInitEnCours = false;
			CallFBLogin();
		}
	}
	
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	void CallFBLogin()
	{	
		if (!isInit)	
		{
			FB.Init(OnInitComplete, OnHideUnity);
			bInitEnCours = true;
		}
		
		// While an init is pending nothing is called; OnInitComplete calls this method again.
		if (!FB.IsLoggedIn && isInit && !bInitEnCours)
		{
			FB.Login("publish_actions", LoginCallback);
		}
		else if (FB.IsLoggedIn && (isInit))
		{
			CallFBFeed();
		}
		
		if (!isInit)
		{
			FB.Init(OnInitComplete, OnHideUnity);
			bInitEnCours = true;
		}
	}

	void LoginCallback(FBResult result)
	{
		if (FB.IsLoggedIn)
			CallFBFeed();
	}
	
	void Lvl()
	{
		// The scene name also forms the score key: World2Plage in Warrior mode reads
		// "ScoreWorld2PlageWarrior"; any unlisted scene gives level "0".
		Monde = Application.loadedLevelName;
		Mode = PlayerPrefs.GetString("Mode");
		switch( Monde )
		{
			case "World1Vache" :
				level = "1";
				break;
			case "World2Plage" :
				level = "2";
				break;
			case "World3Poisson" :
				level = "3";
				break;
			case "World4Glace" :
				level = "4";
				break;
			case "World5Ferme" :
				level = "5";
				break;
			case "World6Foret" :
				level = "6";
				break;
			case "World7Jungle" :
				level = "7";
				break;
			case "World8Ciel" :
				level = "8";
				break;
			default :
				level = "0";
				break;
		}
		Score = PlayerPrefs.GetInt("Score" + Monde + Mode);
	}
	
	void CallFBFeed()
	{
		Dictionary<string, string[]> feedProperties = null;
		// Feed properties are sent only when IncludeFeedProperties is set; otherwise null is sent.
		if (IncludeFeedProperties)
		{
			feedProperties = FeedProperties;
		}
		FB.Feed(
			FeedToId,
			FeedLink,
			FeedLinkName,
			FeedLinkCaption,
			"Au niveau " + level + " en Mode : " + Mode + ",J'ai fait " + Score + " Points !",
			FeedPicture,
			FeedMediaSource,
			FeedActionName,
			FeedActionLink,
			FeedReference,
			feedProperties,
			Callback
		);
		BC.enabled = true;
	}
	
	void Callback(FBResult result)
	{
		lastResponseTexture = null;
		// Both outcomes disable BC again; a /picture query keeps the returned texture instead of
		// the text.
		if (!string.IsNullOrEmpty(result.Error))
		{
			lastResponse = "Error Response:\n" + result.Error;
			BC.enabled = false;
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			lastResponse = "Success Response:\n" + result.Text;
			BC.enabled = false;
		}
		else
		{
			lastResponseTexture = result.Texture;
			lastResponse = "Success Response:\n";
			BC.enabled = false;
		}
	}
}
