using UnityEngine;

/// <summary>
/// Links from the main menu to the publisher: its list of apps in the store and a feedback mail.
/// </summary>
public class AGameUtils
{
	public const string publisherName = "Publisher";
	public const string feedbackMail = "feedback@example.com";

	public static void moreAppsLink()
	{
		Application.OpenURL("market://search?q=pub:" + publisherName);
	}

	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:" + feedbackMail + "?subject=Feedback");
	}
}
