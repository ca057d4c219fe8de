/*
 * Describes the result of an update check: its kind, plus error text, update text and a URL.
 */
using System;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public enum eUpdateInfoType
    {
        NoUpdate,
        Update,
        Error
    }

    public struct uilUpdateInfo
    {
        public eUpdateInfoType Type;
        public string Error;
        public string Update;
        public string Url;
    }
}
