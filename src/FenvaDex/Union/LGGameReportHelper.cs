/*
 * Forwards game analytics events, such as logins, purchases, quest progress and level changes, to
 * static methods of a Java reporting class through Unity's Android bridge. Each method passes its
 * arguments unchanged, in parameter order, to the Java method whose lowerCamelCase name it
 * carries. No result is returned or checked.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGGameReportHelper
    {

        /// <summary>
        /// Built once by the type initializer and shared by every method. CallStatic ignores the
        /// instance and dispatches to static methods of its Java class.
        /// </summary>
        static AndroidJavaObject instance = new AndroidJavaObject("com.fenvadex.applog.GameReportHelper");
        public static void OnEventRegister(string method, bool isSuccess)
        {
            instance.CallStatic("onEventRegister", method, isSuccess);
        }

        public static void OnEventLogin(string method, bool isSuccess)
        {
            instance.CallStatic("onEventLogin", method, isSuccess);
        }

        public static void OnEventPurchase(string contentType, string contentName, string contentId, int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount)
        {
            // Arguments go out in the C# parameter order, and Unity derives the JNI signature from
            // their types (string, int, bool). Reordering parameters or widening an int to long
            // changes which Java signature is looked up.
            instance.CallStatic("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel, currency, isSuccess, currencyAmount);
        }

        public static void OnEventAccessAccount(string accountType, bool isSuccess)
        {
            instance.CallStatic("onEventAccessAccount", accountType, isSuccess);
        }

        public static void OnEventQuest(string questId, string questType, string questName, int questNo, bool isSuccess, string description)
        {
            instance.CallStatic("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        }

        public static void OnEventUpdateLevel(int level)
        {
            // The level goes out as a Java int with no range check, so zero or negative values
            // pass through unchanged.
            instance.CallStatic("onEventUpdateLevel", level);
        }

        public static void OnEventCreateGameRole(string gameRoleId)
        {
            instance.CallStatic("onEventCreateGameRole", gameRoleId);
        }

        public static void OnEventCheckOut(string contentType, string contentName, string contentId, int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess, int currencyAmount)
        {
            // isVirtualCurrency and virtualCurrency sit between contentNumber and currency.
            // currencyAmount is a Java int, so amounts above int.MaxValue cannot be expressed.
            instance.CallStatic("onEventCheckOut", contentType, contentName, contentId, contentNumber, isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);
        }

        public static void OnEventAddToFavorite(string contentType, string contentName, string contentId, int contentNumber, bool isSuccess)
        {
            instance.CallStatic("onEventAddToFavorite", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public static void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess)
        {
            instance.CallStatic("onEventAccessPaymentChannel", paymentChannel, isSuccess);
        }

        public static void OnEventAddCart(string contentType, string contentName, string contentId, int contentNumber, bool isSuccess)
        {
            instance.CallStatic("onEventAddCart", contentType, contentName, contentId, contentNumber, isSuccess);

        }
        public static void OnEventViewContent(string contentType, string contentName, string contentId)
        {
            instance.CallStatic("onEventViewContent", contentType, contentName, contentId);
        }
    }
}
