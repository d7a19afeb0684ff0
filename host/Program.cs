using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Unity player's part: registers the scene builders, loads the first scene and runs frames,
/// taking typed commands on standard input in place of the touch screen and sensors.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Settings();
		Scenes.RegisterAll();
		Application.LoadLevel(args.Length > 0 ? args[0] : "LoginUIScene");
		Engine.Frame();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			if (!Run(line, Console.Out))
				break;
		}
	}

	/// <summary>
	/// The device and server settings a run may change from the environment: PLAYER_DATA (the data
	/// folder), DEVICE_ID, DEVICE_MCC, DEVICE_COUNTRY, DEVICE_ACCOUNT, DEVICE_ONLINE (yes/no) and
	/// SERVER_APP_VERSION (the version the App42 version check answers).
	/// </summary>
	static void Settings()
	{
		string v;
		if ((v = Environment.GetEnvironmentVariable("PLAYER_DATA")) != null)
			Engine.PersistentDataPath = Path.GetFullPath(v);
		if ((v = Environment.GetEnvironmentVariable("DEVICE_ID")) != null)
			Engine.DeviceUniqueIdentifier = v;
		if ((v = Environment.GetEnvironmentVariable("DEVICE_MCC")) != null)
			AndroidDevice.MobileCountryCode = v;
		if ((v = Environment.GetEnvironmentVariable("DEVICE_COUNTRY")) != null)
			AndroidDevice.Country = v;
		if ((v = Environment.GetEnvironmentVariable("DEVICE_ACCOUNT")) != null)
			AndroidDevice.Account = v;
		if ((v = Environment.GetEnvironmentVariable("DEVICE_ONLINE")) != null)
			AndroidDevice.Online = v != "no";
		if ((v = Environment.GetEnvironmentVariable("SERVER_APP_VERSION")) != null)
			com.shephertz.app42.paas.sdk.csharp.App42Server.AppVersion = int.Parse(v);
	}

	/// <summary>Runs one typed command; false for quit.</summary>
	public static bool Run(string line, TextWriter output)
	{
		string[] w = line.Split(new[] { ' ' }, 2);
		string rest = w.Length > 1 ? w[1].Trim() : string.Empty;
		string[] a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
		case "quit":
			return false;
		case "wait":
			Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
			break;
		case "send":
			Send(a[0], a[1], a.Length > 2 ? Arg(string.Join(" ", a.Skip(2))) : null, output);
			break;
		case "click":
			Send(a[0], "OnClick", null, output);
			break;
		case "press":
			Send(a[0], "OnPress", true, output);
			break;
		case "release":
			Send(a[0], "OnPress", false, output);
			break;
		case "key":
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
			Engine.Frame();
			break;
		case "tilt":
			Engine.Acceleration = new Vector3(F(a[0]), F(a[1]), F(a[2]));
			Engine.Frame();
			break;
		case "gui":
			Engine.ClickGui(rest);
			Engine.Frame();
			break;
		case "screen":
			Screen(output);
			break;
		default:
			output.WriteLine("unknown command: " + w[0]);
			break;
		}
		return true;
	}

	/// <summary>A typed argument: true or false is a bool (OnApplicationFocus, OnApplicationPause), a whole number an int (CheckHeart), anything else text.</summary>
	static object Arg(string s)
	{
		bool b;
		int i;
		return bool.TryParse(s, out b) ? b : int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : (object)s;
	}

	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>What an NGUI button does: the message to the object's scripts, then a frame.</summary>
	static void Send(string name, string method, object arg, TextWriter output)
	{
		GameObject go = Engine.Find(name);
		if (go == null) {
			output.WriteLine("no object " + name);
			return;
		}
		if (arg == null)
			go.SendMessage(method);
		else
			go.SendMessage(method, arg);
		Engine.Frame();
	}

	/// <summary>Each active label's object and text, each partly filled bar's fill, then what the last OnGUI pass drew.</summary>
	static void Screen(TextWriter output)
	{
		foreach (GameObject go in Engine.AllGameObjects.Where(g => g.activeInHierarchy)) {
			foreach (UILabel label in go.GetComponents<UILabel>())
				if (label.enabled && !string.IsNullOrEmpty(label.text))
					output.WriteLine(go.name + ": " + label.text);
			foreach (UIBasicSprite bar in go.GetComponents<UIBasicSprite>())
				if (bar.enabled && 0 < bar.fillAmount && bar.fillAmount < 1)
					output.WriteLine(go.name + ": " + bar.fillAmount.ToString("0%", CultureInfo.InvariantCulture));
		}
		foreach (string text in Engine.GuiText)
			output.WriteLine("gui: " + text);
	}
}
