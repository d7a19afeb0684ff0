/*
 * Lets the player choose one of two camps. Start opens the panel in first-choice mode when
 * userGroup is 0, without a back button. Picking a side moves the focus and shows the confirm
 * object. SelectCampChoice then sets userGroup and either applies it at once offline or sends the
 * user record to storage and waits. SetCampChoice resets the main screen, saves the tables and
 * closes the wait popup.
 */
using UnityEngine;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage; 

public class CampChoice : MonoBehaviour
{
	/// <summary>
	/// True when no camp had been chosen; in release builds SetCampChoice then starts the tutorial.
	/// </summary>
	private bool		isFirstSelect;
	
	public GameObject	selectObj;
	public GameObject	languageObj;
	public GameObject	TheAllies_focus;
	public GameObject	TheCentralPowers_focus;
	public GameObject	backButton;
	
	public UILabel		campChoiceLabel;
	public UILabel		theAlliesLabel;
	public UILabel		theCentralPowersLabel;
	public UILabel		selectLabel;
	
	private ServiceAPI 					sp				= null;
	private StorageService 				storageService	= null;
	
	/// <summary>
	/// Non-null while a storage update is pending; LateUpdate polls it each frame until the status
	/// leaves the waiting code.
	/// </summary>
	private StorageResponseInsert 		callBackInsert 	= null;
	
	void Awake ()
	{
		TagMgr.CampChoice = this;
	}
	
	void Start()
	{
		TagMgr.CampChoice = this;
		
		sp 				= new ServiceAPI ( Constant.Instance.apiKey, Constant.Instance.secretKey );
		//팩션이 없으면
		if(0 == Constant.Instance.userGroup)
		{
			TagMgr.CampChoice.SetCmapChoice(true);
		}
		else
		{
			TagMgr.CampChoice.SetCmapChoice(false);
		}
	}
	
	private void SetCampChoice()
	{
		//튜토리얼에서 다시할때 처리.
		if(isFirstSelect)
		{
			// Debug builds skip the tutorial on a first choice and only reset, like a later
			// change.
			if(UnityEngine.Debug.isDebugBuild)
			{
				TagMgr.MainPivot.InitCursor();
				TagMgr.MainPivot.ReSet();
				if(null != TagMgr.StoreCtl)
				{
					TagMgr.StoreCtl.Reset();
				}
			}
			else
			{
				// The fighter list follows the new camp first, so the tutorial flies its fighter and row.
				TagMgr.MainPivot.InitCursor();
				TagMgr.MainPivot.ReSet();
				TagMgr.MainUIMgr.Statr_GameScene_Tutorial();
			}
		}
		else
		{
			TagMgr.MainPivot.InitCursor();
			TagMgr.MainPivot.ReSet();
			if(null != TagMgr.StoreCtl)
			{
				TagMgr.StoreCtl.Reset();
			}
		}
		
		// Every path ends here: the panel is closed, the tables are saved, and the popup popped
		// from waitPopup is destroyed with its state set back to None.
		TagMgr.MainUIMgr.CampChoice_SetActive(false);
		TableMgr.SaveForEncrypt(true);
		GameObject.DestroyObject((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
		WaitPopup.state	= WaitPopup.STATE.None;
	}
	
	void LateUpdate ()
	{
		// Labels are rewritten from the text table every frame, so they follow later table
		// changes.
		campChoiceLabel.text = TableMgr.Text_UIGetText(1);
		theAlliesLabel.text = TableMgr.Text_UIGetText(24);
		theCentralPowersLabel.text = TableMgr.Text_UIGetText(25);
		selectLabel.text = TableMgr.Text_UIGetText(82);
		
		if( null != callBackInsert )
        {
            if ( Constant.STATUS_SUCCESS == callBackInsert.getAttErrorCode () )
            {
				//성공하면 저장.
				callBackInsert = null;
				// On success, SetCampChoice runs only if the popup state is still CampChoice.
				switch(WaitPopup.state)
				{
				case WaitPopup.STATE.CampChoice:
					SetCampChoice();
					break;
				}
			}
			else if ( Constant.STATUS_WATEING != callBackInsert.getAttErrorCode () )
			{
				// Any other non-waiting status also applies the choice locally, without the state
				// check.
				callBackInsert = null;
				SetCampChoice();
			}
		}
	}
	
	/// <summary>
	/// Both modes reset the panel the same way and differ only in showing the back button.
	/// </summary>
	public void SetCmapChoice(bool isfirst)
	{
		isFirstSelect = isfirst;
		if(isFirstSelect)
		{
			selectObj.SetActive(false);
			languageObj.SetActive(false);
			TheAllies_focus.SetActive(true);
			TheCentralPowers_focus.SetActive(true);
			backButton.SetActive(false);
		}
		else
		{
			selectObj.SetActive(false);
			languageObj.SetActive(false);
			TheAllies_focus.SetActive(true);
			TheCentralPowers_focus.SetActive(true);
			backButton.SetActive(true);
		}
	}
	
	public void SelectTheAllies()
	{
		TheAllies_focus.SetActive(true);
		TheCentralPowers_focus.SetActive(false);
		selectObj.SetActive(true);
	}
	
	public void TheCentralPowers()
	{
		TheAllies_focus.SetActive(false);
		TheCentralPowers_focus.SetActive(true);
		selectObj.SetActive(true);
	}
	
	public void Back ()
	{
		TagMgr.MainUIMgr.CampChoice_SetActive(false);
	}
	
	public void SelectCampChoice()
	{
		Constant.Instance.CheckConnect();
		
		TagMgr.MainUIMgr.CreateWaitPopup();
		WaitPopup.state	= WaitPopup.STATE.CampChoice;
		
		// Checked in order, so with both focus objects active userGroup ends as 2; with neither
		// active it keeps its old value.
		if(TheAllies_focus.activeSelf)
		{
			Constant.Instance.userGroup = 1;
		}
		
		if(TheCentralPowers_focus.activeSelf)
		{
			Constant.Instance.userGroup = 2;
		}
		
		if(UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Constant.Instance.userGroup);
		}
		
		if(Constant.Instance.isConnect)
		{
			storageService	= sp.BuildStorageService();
			storageService.UpdateDocumentByKeyValue( Constant.Instance.dbName, Constant.Instance.USER_COLLECTION,
                                                     Constant.Instance.userNameKey, Constant.Instance.userName,
                                                     Constant.Instance.GetUserStr(), (callBackInsert = new StorageResponseInsert ()));
		}
		else
		{
			SetCampChoice();
		}
		
		TheAllies_focus.SetActive(true);
		TheCentralPowers_focus.SetActive(true);
		
		selectObj.SetActive(false);
		
	}
}
