using Veltelio.Postprocessor.Dom;
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Factory class that returns instance of the writer based on the index required.
    /// </summary>
    public class domOptfileExportWriterList
    {
        /// <summary>Unified method to send a message to the subscribers.</summary>
        /// <param name="a_notifier">Notifier object to send them to.</param>
        /// <param name="a_writer">The writer that has sent the message.</param>
        /// <param name="a_msg">Message text.</param>
        /// <param name="a_args">Message arguments.</param>
        public static void SendMessage(INotifier a_notifier, IOptfileWriter a_writer, string a_msg, params string[] a_args)
        {
            // With no subscriber the message is dropped silently.
            if (a_notifier == null) return;
            // The text reads "OptfileId: message"; String.Format throws if a_msg references more
            // arguments than a_args supplies.
            a_notifier.Notify(domNotifier.CreateNotification(eContext.Optfile, eAction.Message,
                new object[] {
                String.Join(": ", a_writer.OptfileId, String.Format(a_msg, a_args))}));
        }
        /// <summary>Instances of all valid writers.</summary>
        public static IEnumerable<IOptfileWriter> AllInstances
        {
            get
            {
                // Lazy query: every enumeration creates fresh writer instances, and a type not
                // implementing IOptfileWriter yields null.
                return from type in WriterTypes
                       select Activator.CreateInstance(type) as IOptfileWriter
                       ;
            }
        }

        /// <returns> Объект сервиса вывода технологии по запрашиваемому индексу.</returns>
        /// <param name="a_index">Запрашиваемый индекс объекта.</param>
        public static IOptfileWriter GetInstance(int a_index)
        {
            // An index outside 0..Count-1 makes ElementAt throw, and each call returns a new
            // instance.
            return Activator.CreateInstance(WriterTypes.ElementAt(a_index)) as IOptfileWriter;
        }

        /// <summary>
        /// Recounts the type sequence on every call.
        /// </summary>
        public static int Count { get { return WriterTypes.Count(); } }

        /// <summary>List of types that implement IOptfileWriter interface.</summary>
        private static IEnumerable<Type> WriterTypes
        {
            get
            {
                // This order defines the indices used by GetInstance, so reordering changes which
                // writer an index selects.
                yield return typeof(domOptfileWriter2014);
                yield return typeof(domOptfileWriter2013R2);
                yield return typeof(domOptfileWriter2013);
                yield return typeof(domPlainTextVisitor);
            }
        }
    }
}
