/*
 * Loads the ad-priority configuration from an XML plist and copies it into AdConstants. The plist
 * is either fetched from a per-platform URL or bundled as a TextAsset. After parsing, it
 * instantiates the mediation controller and Google Play services prefabs from Resources. On Start
 * it either downloads (isLocalXML false) or goes straight to the bundled file. The download is
 * polled once a second for up to timeToWieghtForLoading polls, and an error or timeout falls back
 * to the bundled file for the current platform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadPlistData : MonoBehaviour {


	private bool isServerFileAvailable;
	public TextAsset androidXmlDataFile;
	public TextAsset iosXmlDataFile;
	public string iosLinkXML;
	public string androidLinkXML;
	/// <summary>
	/// WaitForRequest counts this down by one on each one-second poll, so a value of 5 allows about
	/// five seconds.
	/// </summary>
	public int timeToWieghtForLoading;
	public bool isLocalXML ;
	string url=string.Empty;

	void Awake(){
		DontDestroyOnLoad(this);
	}

	void Start(){
		if(!isLocalXML)
			GetLevel();
		else
			loadXML(string.Empty);
	}
	public void GetLevel(){
		WWW www=new WWW(Application.platform == RuntimePlatform.IPhonePlayer ? iosLinkXML : androidLinkXML);
		StartCoroutine(WaitForRequest(www));
		return;
	}
	/// <summary>
	/// Each call waits one second and then either finishes or starts a new instance of itself. With
	/// timeToWieghtForLoading at 3 and a slow server, the polls take it to 2, then 1, then 0, and
	/// the third poll loads the bundled file.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return new WaitForSeconds (1);
		timeToWieghtForLoading--;

		if (www.isDone) {
			yield return www;
			
			if (www.error == null) {
				isServerFileAvailable=true;
				loadXML(www.text);
			} else {
				isServerFileAvailable=false;
				loadXML(string.Empty);
			}
		} 
		else if(timeToWieghtForLoading<=0){
			// Releases the unfinished request before falling back.
			www.Dispose();
			isServerFileAvailable=false;
			loadXML(string.Empty);
		}
		
		else {
			StartCoroutine(WaitForRequest(www));
		}
	}

	void loadXML(string text){
			System.Xml.XmlDocument document=new System.Xml.XmlDocument();
			// With a null resolver, the document does not fetch external DTDs or entities.
			document.XmlResolver=null;
			// When false, the text argument is ignored and the bundled file is used, as it is for
			// server text that is not XML.
			if(isServerFileAvailable)
				try { document.LoadXml(text); } catch (System.Xml.XmlException) { isServerFileAvailable=false; }
			if(!isServerFileAvailable)
				document.LoadXml((Application.platform == RuntimePlatform.IPhonePlayer ? iosXmlDataFile : androidXmlDataFile).text);
		
			// A dict whose first child's text is AdsPriority is handed to StoreSetupValues; dicts
			// matching neither key are skipped.
			System.Xml.XmlNodeList list=document.GetElementsByTagName("dict");
			for(int i=0;i<list.Count;i++){
				 System.Xml.XmlNode node=list[i];
				 System.Xml.XmlNodeList nodeContent=node.ChildNodes;
				if(nodeContent[0].InnerText=="LocalNotifications"){
					StoreAdConstantsValues(node.ChildNodes);

				} else if(nodeContent[0].InnerText=="AdsPriority"){
					StoreSetupValues(node.ChildNodes);
				}
			}
			Debug.Log("instatneaid dfd ");
			// Created after the settings are stored. An exception while parsing the dicts stops
			// before this point, and then neither prefab is created.
			Instantiate(Resources.Load("Ads/MediationController"));
			Instantiate(Resources.Load("GooglePlayServices/GooglePlayServices"));

	}
	void StoreAdConstantsValues(System.Xml.XmlNodeList levelcontent){
		for(int j=0;j<levelcontent.Count;j++){
			System.Xml.XmlNode node =levelcontent[j];
			if(node.InnerText=="Extras"){
				j++;node =levelcontent[j];
				System.Xml.XmlNodeList dict=node.ChildNodes;
			}else if(node.InnerText=="storeAppID"){
			}
		}
	}

	/// <summary>
	/// Plist key and value nodes are siblings, so j++ steps from the AdsPriority key to its value
	/// dict.
	/// </summary>
	void StoreSetupValues(System.Xml.XmlNodeList levelcontent){

		for(int j=0;j<levelcontent.Count;j++){
			System.Xml.XmlNode node =levelcontent[j];
			if(node.InnerText=="AdsPriority"){
				j++;node =levelcontent[j];
				System.Xml.XmlNodeList dict=node.ChildNodes;
				interstitalSetupValues(j,dict);
			}
		}
	}
	/// <summary>
	/// Relies on a fixed order inside the AdsPriority dict: the key/value pair for OnBecomeActive
	/// sits at indexes 0 and 1, OnGameover at 6 and 7, and so on up to OnPlaying at 14 and 15. Each
	/// state's own dict holds its banner, interstitial, video and count values at indexes 1, 3, 5
	/// and 7, after their keys. A key whose text differs leaves that state's values unchanged.
	/// </summary>
	void interstitalSetupValues(int i,System.Xml.XmlNodeList values){
		if(values[0].InnerText=="OnBecomeActive" ){
			System.Xml.XmlNodeList priority=values[1].ChildNodes;
			AdConstants.fOnBecomeActiveBanner=priority[1].InnerText;
			AdConstants.fOnBecomeActiveInterstital=priority[3].InnerText;
			AdConstants.fOnBecomeActiveVideo=priority[5].InnerText;
			// float.Parse throws on empty text.
			AdConstants.fOnBecomeActiveShowAfterCount=float.Parse(priority[7].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		}
		if(values[2].InnerText=="OnCharacterSelection"){

		}
		if(values[4].InnerText=="OnCoinShop" ){

		}
		if(values[6].InnerText=="OnGameover" ){

			System.Xml.XmlNodeList priority=values[7].ChildNodes;
			AdConstants.fOnGameoverBanner=priority[1].InnerText;
			AdConstants.fOnGameoverInterstital=priority[3].InnerText;
			AdConstants.fOnGameoverVideo=priority[5].InnerText;
			AdConstants.fOnGameoverShowAfterCount=float.Parse(priority[7].InnerText, System.Globalization.CultureInfo.InvariantCulture);

		}	
		if(values[8].InnerText=="OnHalfSummaryMenu"){

			System.Xml.XmlNodeList priority=values[9].ChildNodes;
			AdConstants.fOnHalfSummaryMenuBanner=priority[1].InnerText;
			AdConstants.fOnHalfSummaryMenuInterstital=priority[3].InnerText;
			AdConstants.fOnHalfSummaryMenuVideo=priority[5].InnerText;
			AdConstants.fOnHalfSummaryMenuShowAfterCount=float.Parse(priority[7].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		}
		if(values[10].InnerText=="OnMainMenu"){

			System.Xml.XmlNodeList priority=values[11].ChildNodes;
			AdConstants.fOnMainMenuBanner=priority[1].InnerText;
			AdConstants.fOnMainMenuInterstital=priority[3].InnerText;
			AdConstants.fOnMainMenuVideo=priority[5].InnerText;
			AdConstants.fOnMainMenuShowAfterCount=float.Parse(priority[7].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		}
		// The key read here is OnPauseMenu, while the fields written are the OnPause ones.
		if(values[12].InnerText=="OnPauseMenu"){

			System.Xml.XmlNodeList priority=values[13].ChildNodes;
			AdConstants.fOnPauseBanner=priority[1].InnerText;
			AdConstants.fOnPauseInterstital=priority[3].InnerText;
			AdConstants.fOnPauseVideo=priority[5].InnerText;
			AdConstants.fOnPauseShowAfterCount=float.Parse(priority[7].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		}
		if(values[14].InnerText=="OnPlaying"){
			System.Xml.XmlNodeList priority=values[15].ChildNodes;
			AdConstants.fOnPlayingBanner=priority[1].InnerText;
			AdConstants.fOnPlayingInterstital=priority[3].InnerText;
			AdConstants.fOnPlayingVideo=priority[5].InnerText;
			AdConstants.fOnPlayingShowAfterCount=float.Parse(priority[7].InnerText, System.Globalization.CultureInfo.InvariantCulture);
			Debug.Log(" on playing  "+AdConstants.fOnPlayingVideo);
		}
	}
}
