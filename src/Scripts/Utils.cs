using UnityEngine;

namespace Scripts {
    public static class Utils {
        /// <summary>
        /// PlayerPrefs key of the remove-ads purchase time, in UTC ticks. There is no billing in the
        /// game, so nothing here stores it.
        /// </summary>
        public const string RemoveAdsTimeKey = "RemoveAdsTime";

        public static void Log(string message, string color) {
            Debug.Log("<color=" + color + ">" + message + "</color>");
        }

        /// <summary>
        /// True while fewer than NcConstant.RemoveAdsDays days have passed since the purchase.
        /// </summary>
        public static bool IsAdsRemoved() {
            long ticks;
            if (!long.TryParse(PlayerPrefs.GetString(RemoveAdsTimeKey), out ticks)) {
                return false;
            }
            return (System.DateTime.UtcNow - new System.DateTime(ticks)).TotalDays < NcConstant.RemoveAdsDays;
        }

        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component, new() {
            T component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }
    }
}
