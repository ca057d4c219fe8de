/*
 * Exposes the NC comment settings of the option file as properties for a property grid. Each
 * getter reads the current value from Optfile.General on every access, and each setter does not
 * store anything but passes the new value to domModificationManagerEx.ExecuteCommand with this
 * proxy's Modifier and a matching eModificationCommand. The three on/off settings appear as
 * eProxyBoolean and are converted with the base class's ConvertToSpecialBool on read and
 * ConvertToBool on write. PropertyOrder values 10 to 60 fix the display order inside the single
 * sNCComments category.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.ComponentModel;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    [TypeConverter(typeof(guiSettingsFormatNCCommentsConverter))]
    public class guiSettingsFormatNCCommentsProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Property names
        /// </summary>
        internal const string m_commentsStartPropertyName = "CommentsStart";
        internal const string m_commentsEndPropertyName = "CommentsEnd";
        internal const string m_commentsMultiLinePropertyName = "CommentsEnableMultiLine";
        /// <summary>
        /// Holds "CommentTextCase", the name of the eTextCase property, even though the constant's
        /// own name speaks of uppercase.
        /// </summary>
        internal const string m_commentsUppercasePropertyName = "CommentTextCase";
        internal const string m_commentsTranslatePropertyName = "CommentsEnableTranslation";

        /// <summary>
        /// Hands the owning grid to the base class; this class keeps no fields of its own, so every
        /// value comes straight from the option file.
        /// </summary>
        public guiSettingsFormatNCCommentsProxy(guiSettingsGrid a_parent) : base(a_parent)
        {

        }

        [DisplayName("sEnableNCComments")]
        [Description("s71133541")]
        [PropertyOrder(10)]
        [Category("sNCComments")]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean CommentsEnabled
        {
            get
            {
               // Converts the stored bool to eProxyBoolean on each read, so the grid shows
               // whatever Optfile.General currently holds.
               return ConvertToSpecialBool(Optfile.General.CommentsEnabled); 
            }
            set
            {
                // The command, not this setter, changes the option file; the getter then reflects
                // whatever the command left in Optfile.General.
                domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CommentsEnable, ConvertToBool(value));
            }
        }

        [DisplayName("sCommentStart")]
        [Description("s71133411")]
        [PropertyOrder(20)]
        [Category("sNCComments")]
        public string CommentsStart
        {
            get
            {
                return Optfile.General.CommentsStart;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CommentsStart, value);
            }
        }

        [DisplayName("sCommentEnd")]
        [Description("s71133410")]
        [PropertyOrder(30)]
        [Category("sNCComments")]
        public string CommentsEnd
        {
            get
            {
                return Optfile.General.CommentsEnd;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CommentsEnd, value);
            }
        }

        [DisplayName("sEnableMultilineComments")]
        [Description("s71133513")]
        [PropertyOrder(40)]
        [Category("sNCComments")]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean CommentsEnableMultiLine
        {
            get
            {
                return ConvertToSpecialBool(Optfile.General.CommentsEnableMultiLine);
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CommentsEnableMultiline, ConvertToBool(value));
            }
        }

        [DisplayName("sCommentTextCase")]
        [Description("s71133498")]
        [PropertyOrder(50)]
        [Category("sNCComments")]
        [TypeConverter(typeof(domEnumConverter))]
        public eTextCase CommentTextCase
        {
            get
            {
                // Reads CommentsCase and returns the eTextCase unchanged; domEnumConverter handles
                // its display, so no bool conversion is needed here.
                return Optfile.General.CommentsCase;
            }
            set
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CommentsCase, value);
            }
        }

        [DisplayName("s97768027")]
        [Description("s97768028")]
        [PropertyOrder(60)]
        [Category("sNCComments")]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean CommentsEnableTranslation
        {
            get
            {
                return ConvertToSpecialBool(Optfile.General.CommentsEnableTranslation);
            }
            set
            {
                // Same pattern as the other on/off settings: eProxyBoolean is turned back into a
                // bool before the command runs.
                domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CommentsEnableTranslation, ConvertToBool(value));
            }
        }
    }
}
