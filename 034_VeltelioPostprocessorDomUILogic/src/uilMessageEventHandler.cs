/*
 * Declares the handler signature for events that pass a sender and a uilMessageEventArgs.
 */
using System;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public delegate void MessageEventHandler(Object sender, uilMessageEventArgs e);
}
