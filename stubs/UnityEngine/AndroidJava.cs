// Stand-in for UnityEngine's Android Java bridge (AndroidJavaObject/AndroidJavaClass): plays the device and its Java plugins.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>What the stand-in device answers (tests may change these); what it is asked to open is printed.</summary>
    public static class AndroidDevice
    {
        public static string MobileCountryCode = "310";
        public static string Country = "US";
        public static string Account = "player@example.com";
        public static bool Online = true;

        internal static void Open(string what)
        {
            Debug.Log("Android opens: " + what);
        }
    }

    /// <summary>Callbacks that arrive "later, as from the device or a network": delivered at the start of the next frame.</summary>
    internal static class DeviceCallbacks
    {
        static List<(int frame, Action action)> pending = new List<(int frame, Action action)>();

        internal static void Later(Action action)
        {
            pending.Add((Time.frameCount, action));
            // Re-subscribing keeps exactly one handler even if the event list was cleared.
            Engine.FrameStart -= Deliver;
            Engine.FrameStart += Deliver;
        }

        /// <summary>Sends a message to the named object, as UnitySendMessage does, on the next frame.</summary>
        internal static void SendLater(string objectName, string method, string arg)
        {
            Later(() =>
            {
                GameObject go = Engine.Find(objectName);
                if (go == null) { Debug.Log("Android: no object " + objectName + " for " + method); return; }
                go.SendMessage(method, arg);
            });
        }

        static void Deliver()
        {
            if (pending.Count == 0) return;
            var now = pending;
            pending = new List<(int frame, Action action)>(); // anything queued while delivering waits for the next frame
            foreach (var p in now)
            {
                // Queued in a frame not before this one: Engine.Reset ran since (frames count from 0 again), so it is dropped.
                if (p.frame >= Time.frameCount) continue;
                try { p.action(); } catch (Exception e) { Engine.LogException(e); }
            }
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        const string Activity = "com.unity3d.player.UnityPlayerActivity";
        const string PushService = "com.shephertz.app42.android.pushservice.App42PushService";
        const string Agree = "com.velrovo.agreed.Agree";
        const string Intent = "android.content.Intent";

        readonly string className;
        // Fields an Intent object was given (setAction, setType, putExtra).
        readonly Dictionary<string, string> intentFields = new Dictionary<string, string>();

        /// <summary>
        /// Only the class name is kept. The arguments are ignored and no Java object is made,
        /// whereas Unity's constructor builds one through JNI and throws if the Java class cannot
        /// be found.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return As<ReturnType>(Invoke(methodName, args));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            if (className == PushService && methodName == "instance")
                return As<ReturnType>(new AndroidJavaObject(PushService));
            return Unknown<ReturnType>("static " + methodName);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className == UnityPlayer && fieldName == "currentActivity")
                return As<FieldType>(new AndroidJavaObject(Activity));
            if (className == Intent && fieldName == "ACTION_SEND")
                return As<FieldType>("android.intent.action.SEND");
            if (className == Intent && fieldName == "EXTRA_TEXT")
                return As<FieldType>("android.intent.extra.TEXT");
            return Unknown<FieldType>("field " + fieldName);
        }

        /// <summary>
        /// This releases nothing. In Unity, Dispose frees the Java reference that the object holds.
        /// </summary>
        public void Dispose() { }

        object Invoke(string method, object[] args)
        {
            string arg0 = args != null && args.Length > 0 ? Convert.ToString(args[0]) : null;
            switch (className + "." + method)
            {
                // The activity answers by UnitySendMessage to the push object.
                case Activity + ".getMobileCountryCode":
                    DeviceCallbacks.SendLater("pushObj", "AndroidMobileCountryCode", AndroidDevice.MobileCountryCode); return null;
                case Activity + ".getCountry":
                    DeviceCallbacks.SendLater("pushObj", "AndroidCountry", AndroidDevice.Country); return null;
                case Activity + ".getAccount":
                    DeviceCallbacks.SendLater("pushObj", "AndroidAccount", AndroidDevice.Account); return null;
                case Activity + ".getConnect":
                    DeviceCallbacks.SendLater("pushObj", "AndroidConnect", AndroidDevice.Online ? "yes" : "no"); return null;
                case Activity + ".faceobookOpen":
                    AndroidDevice.Open("facebook " + arg0); return null;
                case Activity + ".playGoogleURL":
                    AndroidDevice.Open("playGoogleURL " + arg0); return null;
                case Activity + ".shopDeveloperSiteGoogle":
                    AndroidDevice.Open("shopDeveloperSiteGoogle"); return null;
                case Activity + ".marketVelrovo":
                    AndroidDevice.Open("marketVelrovo"); return null;
                case Activity + ".startActivity":
                    AndroidDevice.Open("startActivity " + Describe(args != null && args.Length > 0 ? args[0] as AndroidJavaObject : null)); return null;

                case PushService + ".setProjectNo":
                    return null;
                case PushService + ".registerForNotification":
                    // args: incoming-push method, receiving object, registration method.
                    if (args != null && args.Length >= 3)
                        DeviceCallbacks.SendLater(Convert.ToString(args[1]), Convert.ToString(args[2]), "token-" + Engine.DeviceUniqueIdentifier);
                    return null;

                case Agree + ".callAgree":
                    // The player accepts both agreements; the argument is not read.
                    DeviceCallbacks.SendLater("AgreedObject", "agreedPersonSuccess", "Y");
                    DeviceCallbacks.SendLater("AgreedObject", "agreedUseSuccess", "Y");
                    return null;

                case Intent + ".setAction":
                    intentFields["action"] = arg0; return this;
                case Intent + ".setType":
                    intentFields["type"] = arg0; return this;
                case Intent + ".putExtra":
                    if (args != null && args.Length >= 2) intentFields[arg0] = Convert.ToString(args[1]);
                    return this;
            }
            return Unknown<object>(method);
        }

        static string Describe(AndroidJavaObject intent)
        {
            if (intent == null) return "(null)";
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> kv in intent.intentFields) parts.Add(kv.Key + "=" + kv.Value);
            return intent.className + " " + string.Join(" ", parts);
        }

        /// <summary>
        /// A call or field that this stub does not know is logged and answers the type's default.
        /// Unity instead calls through to Java and throws an AndroidJavaException only when the
        /// method or field does not exist there.
        /// </summary>
        T Unknown<T>(string what)
        {
            Debug.Log("AndroidJava: unknown call " + className + " " + what);
            return default(T);
        }

        static T As<T>(object value)
        {
            return value is T t ? t : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
