/*
 * Unity test screen for an App42 message queue. Five buttons each build a queue service from the
 * shared ServiceAPI and start one queue call. All calls report to one MessageQueueResponse, whose
 * latest result string is shown in a text area. Start must run first, since the buttons use sp.
 */
using UnityEngine;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using System.Collections.Generic;
using AssemblyCSharp;

public class MessageQueueTest : MonoBehaviour {
	ServiceAPI sp = null;
	public string queueName = "MyQueue";
	private string msg = "Its a Real Message. 한글은 될까?";
	private long exp = 10000;
	com.shephertz.app42.paas.sdk.csharp.message.QueueService queueService;
	private long receiveTimeOut = 10000;
	public string success;
	MessageQueueResponse callBack = new MessageQueueResponse();
	Constant cons = Constant.Instance;
	/**
	 * Called before the first frame update
	 */
	void Start ()
	{
		sp = new ServiceAPI(cons.apiKey, cons.secretKey);
	}
	
	/**
	 * Called every frame
	 */
	void Update ()
	{
		
	}
	
	/**
	 * Called when GUI is to be rendered for the component
	 */
	void OnGUI ()
	{
		// Refreshes the shown text only during the first second of every two-second window. At
		// Time.time 4.3 the remainder is 0.3, so it copies; at 5.4 it is 1.4, and the old text
		// stays.
		if (Time.time % 2 < 1)
		{
			success = callBack.getResult ();
		}
		GUI.TextArea (new Rect (10, 5, 1300, 175), success);
		
		if (GUI.Button (new Rect (50, 200, 200, 30), "Create Message Queue"))
		{
			queueService = sp.BuildQueueService();
			queueService.CreatePullQueue(queueName, "my queue description",callBack);
		}
		if (GUI.Button (new Rect (260, 200, 200, 30), "Send Message"))
		{
			queueService = sp.BuildQueueService();
			queueService.SendMessage(queueName,msg,exp,callBack);
		}
		if (GUI.Button (new Rect (470, 200, 200, 30), "Receive Message"))
		{
			queueService = sp.BuildQueueService();
			queueService.ReceiveMessage(queueName,receiveTimeOut,callBack);
		}
		
		if (GUI.Button (new Rect (680, 200, 200, 30), "GetMessages"))
		{
			queueService = sp.BuildQueueService();
			queueService.GetMessages(queueName,receiveTimeOut,callBack);
		}

		if (GUI.Button (new Rect (890, 200, 200, 30), "Pending Messages"))
		{
			queueService = sp.BuildQueueService();
			queueService.PendingMessages(queueName,callBack);
		}
	}
}
