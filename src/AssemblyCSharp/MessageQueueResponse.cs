/*
 * Implements the App42 callback for queue calls. On success it logs the returned queue's name,
 * type and description, then every message in it. On failure it logs the exception. Either way the
 * text is kept for getResult, which MessageQueueTest polls from OnGUI.
 */
using UnityEngine;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class MessageQueueResponse : App42CallBack
	{
		string result = string.Empty;
		public void OnSuccess(System.Object obj)
		{
			// Expects a Queue; any other object makes this cast throw.
			com.shephertz.app42.paas.sdk.csharp.message.Queue queue = (com.shephertz.app42.paas.sdk.csharp.message.Queue)obj;
			Debug.Log("QueueName :" + queue.GetQueueName());
			Debug.Log("QueueType :" + queue.GetQueueType());
			Debug.Log("Queue Description : " + queue.GetDescription());
			
			IList<com.shephertz.app42.paas.sdk.csharp.message.Queue.Message> messageList = queue.GetMessageList();   
			for (int i = 0; i<messageList.Count; i++)   
			{
				Debug.Log("CorrelationId : " + messageList[i].GetCorrelationId());
				Debug.Log("MessageId : " + messageList[i].GetMessageId());
				Debug.Log("PayLoad : " + messageList[i].GetPayLoad());  
			} 
			result = queue.ToString();
			Debug.Log(result);
		}

		public void OnException(System.Exception e)
		{
			result = e.ToString();
			Debug.Log("Exception : " + e);
		}
		public string getResult()
		{
			return result;
		}
	}
}
