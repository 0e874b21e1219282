/*
 * Alert contract for API errors, notices, upgrade requests and custom dialogs. Some methods take
 * an optional closer delegate or a callback.
 */
using System;

namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IAlertHandler
    {
        void ShowApiError();

        void ShowApiError(string message, AlertHandlerCloserDelegate closerDelegate = null);

        void ShowApiAttention(string message);

        void ShowApiInfo(string message, AlertHandlerCloserDelegate closerDelegate = null);

        void ShowUpgradeRequest(string message);

        void AlertOk(string body, Action callback, string title = "");

        void ErrorAlert(string body, Action callback, string title = "");

        /// <summary>
        /// Takes parallel arrays of actions and button labels.
        /// </summary>
        void CustomAlert(string title, string body, Action[] actions, string[] buttons);
    }

    #region AlertHandlerDelegate

    /// <summary>
    /// Callback contract that ShowApiError and ShowApiInfo accept as an optional parameter.
    /// </summary>
    public interface AlertHandlerCloserDelegate
    {
        void ButtonTapped();
    }

    #endregion
}
