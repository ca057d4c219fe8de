/*
 * Drives ElteToMenuItemCommandHandler the way a native host does. Each id, property name and value
 * is passed as a pointer into a pinned, zero-terminated byte array made by C. CreateMenu gives all
 * items of one menu button the same handler. Updates take effect only after SetIsMenuUpdate(true)
 * and reach only the item with the matching Id. Executing an item raises MenuItemExecuted with its
 * Id, and Dispose detaches the handler.
 */
using System.Text;
using Autodesk.Windows;
using ElteTo;
using Xunit;

namespace Installer.Tests
{
    /// <summary>
    /// The CAD host's part: one handler per ribbon menu button, item properties changed by id, clicks handed back.
    /// </summary>
    public unsafe class ElteToTests
    {
        /// <summary>A null-terminated 8-bit C string, as the host passes it.</summary>
        static byte[] C(string a_s)
        {
            // The appended zero byte ends the string for code that reads an sbyte* up to the first
            // zero, so "post" becomes five bytes.
            return Encoding.ASCII.GetBytes(a_s + "\0");
        }

        static RibbonMenuButton CreateMenu(ElteToMenuItemCommandHandler a_handler, params string[] a_ids)
        {
            RibbonMenuButton button = new RibbonMenuButton();
            // Each item's Text starts out equal to its Id, so a later Text assertion shows whether
            // an update reached that item.
            foreach (string sId in a_ids)
                button.Items.Add(new RibbonMenuItem { Id = sId, Text = sId, CommandHandler = a_handler });
            a_handler.MenuButton = button;
            return button;
        }

        [Fact]
        public void HostChangesItemsByIdAndGetsTheClick()
        {
            ElteToMenuItemCommandHandler handler = new ElteToMenuItemCommandHandler();
            RibbonMenuButton button = CreateMenu(handler, "open", "post");
            RibbonMenuItem post = (RibbonMenuItem)button.Items[1];
            string sExecuted = null;
            handler.MenuItemExecuted += (sender, sId) => sExecuted = sId;
            // Without this call the update methods return false and change nothing, as the second
            // test shows.
            handler.SetIsMenuUpdate(true);

            // fixed pins every array so its pointer stays valid, and the pointers must not be used
            // once the block ends.
            fixed (byte* id = C("post"), text = C("Text"), value = C("Post NC"), enabled = C("IsEnabled"), image = C("ImageIndexNormal"), width = C("Width"))
            {
                Assert.True(handler.UpdateMenuItemPropertyString((sbyte*)id, (sbyte*)text, (sbyte*)value));
                Assert.True(handler.UpdateMenuItemPropertyBool((sbyte*)id, (sbyte*)enabled, false));
                Assert.True(handler.UpdateMenuItemPropertyInt((sbyte*)id, (sbyte*)image, 3));
                Assert.Equal(3, post.ImageIndexNormal);
                // ImageIndexNormal is set twice: first as a plain int to 3, then through its own
                // method to 5, and the later value is kept.
                Assert.True(handler.UpdateMenuItemPropertyImageIndexNormal((sbyte*)id, (sbyte*)image, 5));
                Assert.True(handler.UpdateMenuItemPropertyDouble((sbyte*)id, (sbyte*)width, 120.5));
            }
            Assert.Equal(5, post.ImageIndexNormal);
            Assert.Equal(120.5, post.Width);
            Assert.Equal("Post NC", post.Text);
            Assert.False(post.IsEnabled);
            // The untouched "open" item proves that updates go by id only.
            Assert.Equal("open", button.Items[0].Text);
            Assert.True(button.Items[0].IsEnabled);

            post.CommandHandler.Execute(post);
            Assert.Equal("post", sExecuted);
            Assert.Same(post, handler.MenuItem);

            handler.Dispose();
            Assert.Null(post.CommandHandler);
            Assert.Null(handler.MenuButton);
        }

        [Fact]
        public void ItemsAreNotChangedUntilTheHostAllowsUpdates()
        {
            ElteToMenuItemCommandHandler handler = new ElteToMenuItemCommandHandler();
            RibbonMenuButton button = CreateMenu(handler, "post");

            fixed (byte* id = C("post"), text = C("Text"), value = C("Post NC"))
                Assert.False(handler.UpdateMenuItemPropertyString((sbyte*)id, (sbyte*)text, (sbyte*)value));

            Assert.Equal("post", button.Items[0].Text);
        }
    }
}
