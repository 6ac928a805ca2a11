// Stand-in for the Android device behind Unity's AndroidJavaClass/AndroidJavaObject, not a bridge
// to Java: an Intent keeps its action, type and extras, createChooser wraps it, and the current
// activity's startActivity prints what would be shared.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        static readonly Dictionary<string, object> statics = new Dictionary<string, object>
        {
            { "android.content.Intent.ACTION_SEND", "android.intent.action.SEND" },
            { "android.content.Intent.EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
            { "android.content.Intent.EXTRA_TEXT", "android.intent.extra.TEXT" },
        };

        readonly string className;
        string action, type;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (FieldType)(object)new AndroidJavaObject("android.app.Activity");
            return (FieldType)statics[className + "." + fieldName];
        }

        /// <summary>
        /// Ignores methodName and always builds a chooser intent from the first two arguments,
        /// whereas Unity's AndroidJavaObject calls whatever static Java method is named.
        /// </summary>
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            // Intent.createChooser(target, title)
            AndroidJavaObject chooser = new AndroidJavaObject("android.content.Intent") { action = "android.intent.action.CHOOSER" };
            chooser.extras["android.intent.extra.INTENT"] = args[0];
            chooser.extras["android.intent.extra.TITLE"] = args[1];
            return (ReturnType)(object)chooser;
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            if (methodName == "setAction")
                action = (string)args[0];
            else if (methodName == "setType")
                type = (string)args[0];
            else if (methodName == "putExtra")
                extras[(string)args[0]] = args[1];
            return (ReturnType)(object)this;
        }

        /// <summary>
        /// Ignores methodName and prints the shared intent instead of starting an activity, while
        /// Unity calls the named Java method.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            // Activity.startActivity(chooser)
            AndroidJavaObject chooser = (AndroidJavaObject)args[0];
            AndroidJavaObject intent = (AndroidJavaObject)chooser.extras["android.intent.extra.INTENT"];
            Engine.Print("android share \"" + chooser.extras["android.intent.extra.TITLE"] + "\": action " + intent.action + ", type " + intent.type);
            Engine.Print("  subject: " + intent.extras["android.intent.extra.SUBJECT"]);
            Engine.Print("  text: " + intent.extras["android.intent.extra.TEXT"]);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
