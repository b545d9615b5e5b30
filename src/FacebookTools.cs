/*
 * Runs a Facebook invite button that unlocks the current shop page once ten friends have been
 * invited. A click initializes the SDK if needed, logs the user in with publish_actions and then
 * opens an app-request friend selector. Callback estimates how many friends were invited, adds
 * that to a PlayerPrefs counter keyed by the shown shop sprite's name plus "FB", and marks the
 * sprite name itself as 1 when the counter reaches 10. bInitEnCours tells OnInitComplete that a
 * login was waiting on FB.Init, so the login resumes there. RefreshNbrInvite rebuilds the child
 * GUIText label from the same counter.
 */
using UnityEngine;

public sealed class FacebookTools : MonoBehaviour
{
	public static FacebookTools instance = null;
	public bool isLogged = false;
	/// <summary>
	/// Static, so once one instance has finished FB.Init, later instances skip initializing again.
	/// </summary>
	public static bool isInit = false;
	public GUIStyle textStyle = new GUIStyle();
	public string FriendSelectorTitle = string.Empty;
	public string FriendSelectorMessage = "Derp";
	public string FriendSelectorFilters = "[\"all\",\"app_users\",\"app_non_users\"]";
	public string FriendSelectorData = "{}";
	public string FriendSelectorExcludeIds = string.Empty;
	public string FriendSelectorMax = "50";
	public string ApiQuery = string.Empty;
	/// <summary>
	/// Set when a click arrives before FB.Init has completed; OnInitComplete clears it and calls
	/// CallFBLogin again.
	/// </summary>
	private bool bInitEnCours = false;
	private Sprite spriteActu;
	
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	public void Start()
	{
		if(!isInit){
			FB.Init(OnInitComplete, OnHideUnity, null);
		}
		// The sprite on PageShopAnimaux names the PlayerPrefs keys that RefreshNbrInvite and
		// Callback read and write.
		spriteActu = GameObject.Find("PageShopAnimaux").GetComponent<SpriteRenderer>().sprite;
		RefreshNbrInvite();
	}
	
	private void RefreshNbrInvite(){
		// A missing key reads as 0. Example: counter 7 shows "Invite 3 Friends", counter 9 shows
		// "Invite 1 Friend", and 10 or more shows the unlocked text.
		if(PlayerPrefs.GetInt(spriteActu.name+"FB") < 10){
			if(10 - PlayerPrefs.GetInt(spriteActu.name+"FB") >1){
				gameObject.GetComponentInChildren<GUIText>().text = "Invite "+(10 - PlayerPrefs.GetInt(spriteActu.name+"FB"))+"\n Friends";
			}
			else{
				gameObject.GetComponentInChildren<GUIText>().text = "Invite "+(10 - PlayerPrefs.GetInt(spriteActu.name+"FB"))+"\n Friend";
			}
		}
		else{
			gameObject.GetComponentInChildren<GUIText>().text = "This is \nUnlock";
		}
	}
	void OnMouseUpAsButton(){
		// The page is read again on each click so that Callback credits the page shown now, not
		// the page seen at Start.
		spriteActu = GameObject.Find("PageShopAnimaux").GetComponent<SpriteRenderer>().sprite;
		CallFBLogin();
	}
	void OnClick(){
		spriteActu = GameObject.Find("PageShopAnimaux").GetComponent<SpriteRenderer>().sprite;
		CallFBLogin();
	}
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
		// Resumes the login that was deferred while the SDK was still initializing.
		if(bInitEnCours){
			bInitEnCours = false;
			CallFBLogin();
		}
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	void CallFBLogin(){
		if(!isInit){
			FB.Init(OnInitComplete, OnHideUnity, null);
			bInitEnCours = true;
		}
		// The bInitEnCours check keeps Login from firing while init is pending; a user who is
		// already logged in goes straight to the selector.
		if(!FB.IsLoggedIn && isInit && !bInitEnCours){
			FB.Login("publish_actions", LoginCallback);
		}
		else if(FB.IsLoggedIn && isInit){

			CallAppRequestAsFriendSelector();
		}
		if(!isInit){
			FB.Init(OnInitComplete, OnHideUnity, null);
			bInitEnCours = true;
		}
	}
	
	private void LoginCallback(FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			CallAppRequestAsFriendSelector();
		}
	}
	
	private void CallAppRequestAsFriendSelector()
	{
		// If Title is an empty string, the default is used. Currently this means no title appears. If Message is empty, the user is prompted to fill in the message.
		int? maxRecipients = null;
		// An empty string leaves the recipient limit null; any other text goes through int.Parse,
		// which throws on non-numeric input.
		if (FriendSelectorMax != string.Empty)
		{
			maxRecipients = int.Parse(FriendSelectorMax);
		}
		// The excluded ids are a comma-separated list, and an empty string means none are
		// excluded.
		string[] excludedIds = FriendSelectorExcludeIds == string.Empty ? null : FriendSelectorExcludeIds.Split(',');
		FB.AppRequest(
			FriendSelectorMessage,
			null,
			FriendSelectorFilters,
			excludedIds,
			maxRecipients,
			FriendSelectorData,
			FriendSelectorTitle,
			Callback);
	}
	
	void onChallengeClicked(){
		string[] excludedIds = FriendSelectorExcludeIds == string.Empty ? null : FriendSelectorExcludeIds.Split(',');
		int? maxRecipients = null;
		FB.AppRequest(
			FriendSelectorMessage,
			null,
			FriendSelectorFilters,
			excludedIds,
			maxRecipients,
			FriendSelectorData,
			FriendSelectorTitle,
			Callback);
		Debug.Log("1");
	}
	
	void Callback(FBResult result){
		int i = 0;
		// The invite count is taken as the number of quoted strings in the response minus three.
		// Example: 10 quote characters give 10/2 - 3 = 2 invites; fewer than 8 quote characters
		// add nothing.
		foreach(char r in result.Text){
			if(r == '"'){
				i++;
			}
		}
		if(i/2 - 3 >= 1){
			PlayerPrefs.SetInt(spriteActu.name+"FB", PlayerPrefs.GetInt(spriteActu.name+"FB")+i/2 - 3);
			if(PlayerPrefs.GetInt(spriteActu.name+"FB")>= 10){
				// At 10 or more, the sprite-name key is set to 1 and the Dispo renderer is hidden.
				PlayerPrefs.SetInt(spriteActu.name,1);
				GameObject.Find("Dispo").GetComponent<SpriteRenderer>().enabled = false;
				
			}
			Debug.Log(i/2 - 3);
		}
		// The label is refreshed even when nothing was credited.
		RefreshNbrInvite();
	}
	

}
