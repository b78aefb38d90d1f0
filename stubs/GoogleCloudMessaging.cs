// Stand-in for the push-messaging plug-in: there is no push service here. A registration is answered
// on a later frame, as the device's push service would, with a new registration id.
using System;
using UnityEngine;

public static class GoogleCloudMessaging {
	public static void register(string gcmSenderId){
		if(GoogleCloudMessagingManager.instance == null){
			GoogleCloudMessagingManager.instance = new GameObject("GoogleCloudMessagingManager").AddComponent<GoogleCloudMessagingManager>();
		}
		GoogleCloudMessagingManager.instance.pendingRegistrations++;
	}
}

//Receives the push service's answers and raises them as events.
public class GoogleCloudMessagingManager : MonoBehaviour {
	public static event Action<string> registrationSucceededEvent;
	public static event Action<string> registrationFailedEvent;
	internal static GoogleCloudMessagingManager instance;
	internal int pendingRegistrations;

	void Update(){
		for(; pendingRegistrations > 0; pendingRegistrations--){
			registrationSucceeded(Guid.NewGuid().ToString("N"));
		}
	}

	public static void registrationSucceeded(string registrationId){
		if(registrationSucceededEvent != null) registrationSucceededEvent(registrationId);
	}

	public static void registrationFailed(string error){
		if(registrationFailedEvent != null) registrationFailedEvent(error);
	}
}
