// Plain stand-ins for the phone plug-ins: analytics (GoogleAnalyticsV3), ads (AdMobAndroid, the ads
// service in UnityEngine.Advertisements, UnityAdsHelper), billing (GoogleIAB), the games service
// (PlayGameServices) and the social SDK (FB, Util, namespace Facebook). They answer as a device with
// no account and no network would, and record what the game asked of them. Only a test's own call
// (PlayGameServices.SignIn, FB.SetPlayer) signs a player in; billing always answers unpaid.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>No ad is ever ready here.</summary>
		public static bool IsReady() { return false; }
	}
}

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}

public enum HttpMethod { GET, POST, DELETE }

public class EventHitBuilder
{
	public string category { get; private set; }
	public string action { get; private set; }
	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	/// <summary>Every event hit logged, in order.</summary>
	public List<EventHitBuilder> hits = new List<EventHitBuilder>();
	public bool sessionStarted;
	public void LogEvent(EventHitBuilder builder) { hits.Add(builder); }
	public void StartSession() { sessionStarted = true; }
	public void StopSession() { sessionStarted = false; }
}

public enum AdMobAndroidAd { phone320x50, banner = phone320x50 }
public enum AdMobAdPlacement { BottomLeft, BOTTOM_CENTER }

public static class AdMobAndroid
{
	public static bool bannerShown { get; private set; }
	internal static void Reset() { bannerShown = false; }
	public static void init(string publisherId) { }
	public static void setTestDevices(string[] testDevices) { }
	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { bannerShown = true; }
	public static void hideBanner(bool shouldHide) { bannerShown = !shouldHide; }
	public static void requestInterstital(string adUnitId) { }
	/// <summary>With no network no interstitial ever loads.</summary>
	public static bool isInterstitalReady() { return false; }
	public static void displayInterstital() { }
}

public static class UnityAdsHelper
{
	public static void Initialize() { }
	public static void ShowAd(string zone) { }
}

public static class GoogleIAB
{
	/// <summary>Every product the game asked to buy; none is ever paid here.</summary>
	public static readonly List<string> purchaseRequests = new List<string>();
	internal static void Reset() { purchaseRequests.Clear(); }
	public static void init(string publicKey) { }
	public static void queryInventory(string[] skus) { }
	public static void purchaseProduct(string sku) { purchaseRequests.Add(sku); }
}

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices
{
	static string player;
	/// <summary>What the game asked to be shown ("achievements" or "leaderboard:id"), in order.</summary>
	public static readonly List<string> shown = new List<string>();
	public static readonly List<string> unlockedAchievements = new List<string>();
	public static readonly Dictionary<string, long> submittedScores = new Dictionary<string, long>();
	public static int authenticateRequests { get; private set; }

	/// <summary>A test's own call: a player signs in (null signs out).</summary>
	public static void SignIn(string playerId) { player = playerId; }
	internal static void Reset()
	{
		player = null; authenticateRequests = 0;
		shown.Clear(); unlockedAchievements.Clear(); submittedScores.Clear();
	}

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }
	public static void enableDebugLog(bool shouldEnable) { }
	public static void attemptSilentAuthentication() { }
	/// <summary>No account on this device: the request is recorded and nobody signs in.</summary>
	public static void authenticate() { authenticateRequests++; }
	public static bool isSignedIn() { return player != null; }
	public static void showAchievements() { shown.Add("achievements"); }
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope) { shown.Add("leaderboard:" + leaderboardId); }
	public static void submitScore(string leaderboardId, long score) { submittedScores[leaderboardId] = score; }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		if (!unlockedAchievements.Contains(achievementId)) unlockedAchievements.Add(achievementId);
	}
}

public class FBResult
{
	public string Error { get; internal set; }
	public string Text { get; internal set; }
	public Texture2D Texture { get; internal set; }
}

public static class FB
{
	static string playerId, playerFirstName;
	static readonly List<KeyValuePair<Facebook.FacebookDelegate, System.Func<FBResult>>> answers = new List<KeyValuePair<Facebook.FacebookDelegate, System.Func<FBResult>>>();
	/// <summary>Feeds and invitations the game posted ("feed:link", "invite:message").</summary>
	public static readonly List<string> posts = new List<string>();

	/// <summary>A test's own call: a player logs in (null logs out).</summary>
	public static void SetPlayer(string id, string firstName) { playerId = id; playerFirstName = firstName; }
	internal static void Reset() { playerId = playerFirstName = null; answers.Clear(); posts.Clear(); }

	/// <summary>Answers arrive on the next frame, as the SDK's do.</summary>
	internal static void Deliver()
	{
		var due = answers.ToArray();
		answers.Clear();
		foreach (var a in due) a.Key?.Invoke(a.Value());
	}
	static void Answer(Facebook.FacebookDelegate callback, System.Func<FBResult> result) { answers.Add(new KeyValuePair<Facebook.FacebookDelegate, System.Func<FBResult>>(callback, result)); }

	public static bool IsLoggedIn { get { return playerId != null; } }

	public static void Login(string scope, Facebook.FacebookDelegate callback)
	{
		Answer(callback, () => IsLoggedIn ? new FBResult { Text = "{}" } : new FBResult { Error = "login cancelled: no account on this device" });
	}

	/// <summary>
	/// "/me..." gives the player's profile as JSON, a picture URL a 128x128 texture; the answer is
	/// made when it arrives, so a player logged out meanwhile gets an error.
	/// </summary>
	public static void API(string query, HttpMethod method, Facebook.FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		Answer(callback, () =>
		{
			if (!IsLoggedIn) return new FBResult { Error = "not logged in" };
			if (query.Contains("/picture")) return new FBResult { Text = "", Texture = new Texture2D(128, 128) };
			if (query.StartsWith("/me")) return new FBResult { Text = JsonSerializer.Serialize(new Dictionary<string, string> { { "id", playerId }, { "first_name", playerFirstName } }) };
			return new FBResult { Error = "unknown query" };
		});
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, Facebook.FacebookDelegate callback = null)
	{
		posts.Add("feed:" + link);
		Answer(callback, () => IsLoggedIn ? new FBResult { Text = "{}" } : new FBResult { Error = "not logged in" });
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, Facebook.FacebookDelegate callback)
	{
		posts.Add("invite:" + message);
		Answer(callback, () => IsLoggedIn ? new FBResult { Text = "{}" } : new FBResult { Error = "not logged in" });
	}
}

public static class Util
{
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
	{
		string url = "/" + facebookID + "/picture?";
		if (width != null) url += "width=" + width + "&";
		if (height != null) url += "height=" + height + "&";
		if (type != null) url += "type=" + type + "&";
		return url.TrimEnd('&', '?');
	}

	/// <summary>The profile's top-level text and number fields, by name.</summary>
	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		var profile = new Dictionary<string, string>();
		using (var doc = JsonDocument.Parse(response))
			foreach (var p in doc.RootElement.EnumerateObject())
				if (p.Value.ValueKind == JsonValueKind.String || p.Value.ValueKind == JsonValueKind.Number) profile[p.Name] = p.Value.ToString();
		return profile;
	}
}
