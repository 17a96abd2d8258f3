// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it shows no ad and only says
// what the service was asked to do.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Always true in this stub.
        /// </summary>
        public static bool isSupported = true;

        public static void Initialize(string gameId)
        {
            Console.WriteLine("ads initialized: " + gameId);
        }

        public static void Show()
        {
            Console.WriteLine("ad shown");
        }
    }
}
