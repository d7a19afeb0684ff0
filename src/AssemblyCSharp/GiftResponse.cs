/*
 * Logs the fields of a gift returned by an App42 gift call and keeps its text, or keeps the
 * exception text on failure. Unlike the other callbacks, it tracks no error codes.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.gift;

namespace AssemblyCSharp
{
  public class GiftResponse : App42CallBack
    {
		
		private string result = string.Empty;
		
		public GiftResponse()
		{
		}
    public void OnSuccess(object response)
    {
      // The reply must be a Gift; any other type makes this cast throw.
      Gift gift = (Gift) response;
      result = gift.ToString();
      Debug.Log("Gift Name is : " + gift.GetName());
      Debug.Log("CreatedOn is : " + gift.GetCreatedOn());
      Debug.Log("Tag is : " + gift.GetTag());
      Debug.Log("Icon url is : " + gift.GetIcon());
      Debug.Log("Description is : " + gift.GetDescription());
      Debug.Log("Display name is : " + gift.GetDisplayName());
    }
    
    public void OnException(Exception e)
    {
      result = e.ToString();
      Debug.Log("Exception : " + e);
    }
    
    public String getResult()
		{
			return this.result;
		}
    }
}
