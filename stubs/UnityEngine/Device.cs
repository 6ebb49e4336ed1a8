// Stands in for the device and the hosting app that the game engine (Unity) bridges to: the
// full-screen movie player, the immediate-mode GUI's button and the Android activity's Java side.
// Each keeps and prints what it was asked, and fetches or shows nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FullScreenMovieControlMode
    {
        Full,
        CancelOnInput
    }

    public static class Handheld
    {
        // What the player was last asked to play.
        public static string played;

        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            played = path;
            Console.WriteLine("PlayFullScreenMovie: " + path + " " + controlMode);
        }

        public static void PlayFullScreenMovie(string path) => PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full);
    }

    public static class GUILayout
    {
        // The host's part: the text of the button pressed in this frame.
        public static string pressed;

        public static bool Button(string text) => text == pressed;
    }

    public class AndroidJavaObject
    {
        // Each call made on the Java side, as "class.field.method(arguments)".
        public static List<string> calls = new List<string>();
        protected string path;

        public AndroidJavaObject(string path)
        {
            this.path = path;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(path + "." + methodName + "(" + string.Join(", ", args) + ")");
            Console.WriteLine("Java: " + calls[^1]);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(path + "." + fieldName);
        }
    }
}
