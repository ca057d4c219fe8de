/*
 * Tests the document model's base pieces: notification routing from a manager to registered
 * listeners, rename notifications from named element lists, text diffing, the notification id type
 * converter, content comparison, bounding boxes and copying a named list. Small nested classes
 * give the abstract bases their minimum subclasses, with Text as context and empty visitors.
 * Listeners hold handlers keyed by context and action; in the first test a notification whose pair
 * has no handler adds no line.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Xunit;

namespace Foundation.Tests
{
    public class DomFundamentalTests
    {
        /// <summary>
        /// A listener is only its handler list; after Register, the manager delivers to the
        /// handlers in it.
        /// </summary>
        class Listener : INotificationListner
        {
            public domNotificationHandlerList Handlers { get; } = new domNotificationHandlerList();
        }

        class Application : domApplicationBase
        {
            /// <summary>
            /// An empty file list is enough here, since the tests use only the application's
            /// notification manager and notification factory.
            /// </summary>
            public override IEnumerable<IFileInfo> Files { get { return new IFileInfo[0]; } }
        }

        class TextItem : domNamedElement<object>
        {
            public TextItem(string a_sId, string a_sName) : base(a_sId, a_sName) { }
            public override void Accept(object a_visitor) { }
            public override eContext Context { get { return eContext.Text; } }
            public override object Clone() { return MemberwiseClone(); }
        }

        class TextList : domNamedElementList<TextItem, object, object>
        {
            public override eContext Context { get { return eContext.Text; } }
            public override void Accept(object a_visitor) { }
            public override object Clone() { return MemberwiseClone(); }
        }

        [Fact]
        public void ProcessorAndApplicationMessagesReachMessageListHandlers()
        {
            Application application = new Application();
            List<string> lines = new List<string>();
            Listener messageList = new Listener();
            // registered as guiMessageList.InitializeNotificationHandlers registers them
            messageList.Handlers.Add(eContext.Application, eAction.Message, n => lines.Add(n.Parameters[0].ToString()));
            messageList.Handlers.Add(eContext.Processor, eAction.Message, n => lines.Add(n.Parameters[0].ToString()));
            messageList.Handlers.Add(eContext.Processor, eAction.Completed, n =>
            {
                // A Completed notification whose first two parameters are both 0 adds no line;
                // otherwise the line is parameter 3, the file, followed by parameter 5, the
                // elapsed time.
                if ((int)n.Parameters[0] == 0 && (int)n.Parameters[1] == 0)
                    return;
                // FF prints the fraction without trailing zeros, so 65.25 seconds becomes
                // 00:01:05.25.
                lines.Add(n.Parameters[3] + " " + ((TimeSpan)n.Parameters[5]).ToString("hh\\:mm\\:ss\\.FF"));
            });
            application.NotificationManager.Register(messageList);

            // as domApplication, domPPJobList and domProcessController send them
            application.NotificationManager.Notify(application.CreateNotification(eAction.Message, "session"));
            application.NotificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Message, new object[] { "job" }));
            // No handler is registered for Processor.Progress, so this notification adds nothing
            // to lines.
            application.NotificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Progress, 1, 2, "a.nc"));
            // Parameters are 1, 2, 0, the file, null and the elapsed time; the first two are not
            // both 0, so the handler writes a line.
            application.NotificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Completed, 1, 2, 0, "a.nc", null, TimeSpan.FromSeconds(65.25)));

            Assert.Equal(new[] { "session", "job", "a.nc 00:01:05.25" }, lines);
        }

        [Fact]
        public void RenamingAnItemRaisesTheListsRenameNotification()
        {
            domNotificationManager manager = new domNotificationManager();
            INotification received = null;
            Listener explorer = new Listener();
            explorer.Handlers.Add(eContext.Text, eAction.Rename, n => received = n);
            manager.Register(explorer);
            // Setting Parent ties the list to the manager, which is the route the rename
            // notification takes to the listener.
            TextList list = new TextList { Parent = manager };
            TextItem item = list.Add(new TextItem("1", "Old"));

            // Setting Name sends Text.Rename with the old name and the item, and the list files
            // the item under the new name in ByName.
            item.Name = "New";

            Assert.Equal(new object[] { "Old", item }, received.Parameters);
            Assert.Same(item, list.ByName["New"]);
        }

        [Fact]
        public void DiffTextMarksChangedCharacters()
        {
            domTextDiffItem[] items = domTextComparer.DiffText("G01 X10 Y5", "G01 X12 Y5");

            Assert.Single(items);
            // The strings differ only at index 6, the 0 of X10 against the 2 of X12: one character
            // deleted from A and one inserted from B, at the same start.
            Assert.Equal(6, items[0].StartA);
            Assert.Equal(6, items[0].StartB);
            Assert.Equal(1, items[0].deletedA);
            Assert.Equal(1, items[0].insertedB);
        }

        [Fact]
        public void NotificationIdConvertsToTextAndBack()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(domNotificationId));
            domNotificationId id = new domNotificationId(eContext.Processor, eAction.Completed);

            string text = converter.ConvertToInvariantString(id);

            // The text form is Context.Action, and converting it back gives an id equal to the
            // original.
            Assert.Equal("Processor.Completed", text);
            Assert.Equal(id, converter.ConvertFromInvariantString(text));
        }

        [Fact]
        public void ComparingDifferentDecimalsFindsThemDifferent()
        {
            Assert.False(domComparerByContent.Compare(1.5m, 2.5m));
            Assert.True(domComparerByContent.Compare(1.5m, 1.5m));
        }

        [Fact]
        public void ExtendingABoxByAnEmptyBoxLeavesItUnchanged()
        {
            domBoundingBox box = new domBoundingBox();
            // The first Extend on a new box sets both minimum and maximum to the point; the second
            // raises the maxima to 6, 7, 8.
            box.Extend(5, 5, 5);
            box.Extend(6, 7, 8);

            // Extending by the empty box must leave every bound as it was: minima 5 and maxima 6,
            // 7, 8.
            box.Extend(domBoundingBox.Empty);

            Assert.Equal(new double[] { 5, 6, 5, 7, 5, 8 }, new[] { box.XMin, box.XMax, box.YMin, box.YMax, box.ZMin, box.ZMax });
        }

        [Fact]
        public void NamedListCopiesIntoAnArrayList()
        {
            TextList list = new TextList { Parent = new domNotificationManager() };
            TextItem item = list.Add(new TextItem("1", "One"));

            // The ArrayList copy enumerates the list, which yields DictionaryEntry values whose
            // Value is the item.
            System.Collections.ArrayList copy = new System.Collections.ArrayList(list);

            Assert.Same(item, ((System.Collections.DictionaryEntry)Assert.Single(copy)).Value);
        }
    }
}
