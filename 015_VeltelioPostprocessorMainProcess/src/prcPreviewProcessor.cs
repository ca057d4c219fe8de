using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Optfile;
using Interop.vellaTo;

namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary>
    /// Is used on the Parameters page of the PP Editor
    /// to create runtime preview for cycle and program parameters
    /// </summary>
    public class prcPreviewProcessor : IDisposable
    {
        /// <summary> Initializes a new instance </summary>
        public prcPreviewProcessor ()
        {
            m_builder = new ncbPreviewBuilderClass ();
        }

        /// <summary>
        /// Set assemly path in static constructor
        /// </summary>
        static prcPreviewProcessor ()
        {
            // CodeBase is a file URI; converting to LocalPath gives a plain file system path.
            s_sAssemblyPath = new Uri (
                Assembly.GetExecutingAssembly ().CodeBase).LocalPath;
        }

        /// <summary> Creates the preview mockup for the specified optfile </summary>
        /// <param name="a_optfie"> Source optfile </param>
        public void Initialise (IOptfileRO a_optfie)
        {
            // The previous mockup is released before a new one is built; a failure below leaves
            // m_mockup empty.
            DestroyMockup ();

            // The COM wrapper is created once and then only retargeted, so the object handed to
            // the builder keeps its identity across reinitialisations.
            if (null == m_optfileWrapped)
            {
                m_optfileWrapped = new domOptfileComWrapper (a_optfie);
            }
            else
            {
                m_optfileWrapped.Internal = a_optfie;
            }

            // The cast requires the optfile to be a domOptfile; any other IOptfileRO
            // implementation throws InvalidCastException here after the old mockup is already
            // released.
            m_messageFormatter = ((domOptfile)a_optfie).FormatMessage;

            try
            {
                m_mockup = m_builder.CreatePreviewMockup (m_optfileWrapped);
            }
            catch (COMException e)
            {
                // COM errors are rewritten through the optfile's formatter so the editor shows
                // readable text instead of raw HRESULT messages.
                throw new ApplicationException (
                    m_messageFormatter (e.Message));
            }
        }

        /// <summary>
        /// Until Initialise succeeds, messages pass through unchanged.
        /// </summary>
        private Converter<string, string>
            m_messageFormatter = (s) => { return s; };

        /// <summary> Deletes previous mockup </summary>
        private void DestroyMockup ()
        {
            // The field is cleared after release, so calling this twice releases nothing again.
            if (null != m_mockup)
            {
                Marshal.ReleaseComObject (m_mockup);
                m_mockup = null;
            }
        }

        /// <summary> Sets VB parameter value </summary>
        /// <param name="a_sId"> stored sarameters identifier </param>
        /// <param name="a_sValue"> new parameter value </param>
        public void SetParameter (string a_sId, object a_sValue)
        {
            // Unlike the preview methods, the setters have no initialisation check, so before
            // Initialise they throw NullReferenceException.
            m_mockup.SetParameter (a_sId, a_sValue);
        }

        /// <summary> Sets VB parameter value for tool </summary>
        /// <param name="a_sId"> stored sarameters identifier </param>
        /// <param name="a_sValue"> new parameter value </param>
        public void SetToolParameter (string a_sId, object a_sValue)
        {
            m_mockup.SetToolParameter (a_sId, a_sValue);
        }

        /// <summary> Sets VB parameter value for tool path </summary>
        /// <param name="a_sId"> stored sarameters identifier </param>
        /// <param name="a_sValue"> new parameter value </param>
        public void SetToolpathParameter (string a_sId, object a_sValue)
        {
            m_mockup.SetToolpathParameter (a_sId, a_sValue);
        }

        /// <summary> Returns preview output for VB funcion </summary>
        /// <param name="a_sId"> object to evaluate </param>
        /// <returns> output of the function</returns>
        public string PreviewResponse (string a_sId)
        {
            try
            {
                // This check sits inside the try, but only COMException is translated, so the
                // plain Exception still reaches the caller.
                if (null == m_mockup)
                {
                    throw new Exception ("Preview isn't initialised");
                }

                return m_mockup.PreviewResponse (a_sId, true);
            }
            catch (COMException e)
            {
                throw new ApplicationException (
                    m_messageFormatter (e.Message));
            }
        }

        /// <summary> Returns preview table for VB parameter </summary>
        /// <param name="a_sId"> object to evaluate </param>
        /// <returns> output of the function</returns>
        public string PreviewTable (string a_sId)
        {
            if (null == m_mockup)
            {
                throw new Exception ("Preview isn't initialised");
            }
            // COM errors here are not translated through the formatter, unlike PreviewResponse.
            return m_mockup.PreviewTable (a_sId);
        }

        /// <summary> Returns preview value for the parameter </summary>
        /// <param name="a_id"> name of the parameter </param>
        /// <param name="a_sValue"> value of the parameter </param>
        /// <returns> preview value for the parameter </returns>
        public string PreviewParameter (string a_id, object a_sValue)
        {
            if (null == m_mockup)
            {
                throw new Exception ("Preview isn't initialised");
            }

            try
            {
                return m_mockup.PreviewParameter (a_id, a_sValue);
            }
            catch
            {
                // Any failure yields an empty string, so the editor shows a blank preview rather
                // than an error for an invalid value.
                return string.Empty;
            }
        }

        /// <summary> Formats DateTime value as a string </summary>
        /// <param name="a_value"> value to format </param>
        /// <param name="a_format"> format </param>
        /// <returns> converted string </returns>
        public string FormatDateTime (DateTime a_value, string a_format)
        {
            if (null == m_mockup)
            {
                throw new Exception ("Preview isn't initialised");
            }

            try
            {
                return m_mockup.FormatDateTime (a_value, a_format);
            }
            catch (Exception e)
            {
                // Errors are returned as the formatted string itself, so callers cannot tell a
                // failure text from a real formatted value.
                return m_messageFormatter (e.Message);
            }
        }

        /// <summary> Formats duration (in sec) as a string </summary>
        /// <param name="a_value"> value to format </param>
        /// <param name="a_format"> format </param>
        /// <returns> converted string </returns>
        public string FormatDuration (int a_value, string a_format)
        {
            if (null == m_mockup)
            {
                throw new Exception ("Preview isn't initialised");
            }

            try
            {
                return m_mockup.FormatDuration (a_value, a_format);
            }
            catch (Exception e)
            {
                return m_messageFormatter (e.Message);
            }
        }

        #region IDisposable Members

        /// <summary> Release allocated resources</summary>
        public void Dispose ()
        {
            DestroyMockup ();

            // The builder is released on every Dispose; a second call or use afterwards touches a
            // released COM object.
            Marshal.ReleaseComObject (m_builder);
        }

        #endregion

        // auxiliary functions
        protected static string s_sAssemblyPath;

        protected INCBPreviewBuilder m_builder;
        protected INCBPreviewMockup m_mockup;
        protected domOptfileComWrapper m_optfileWrapped;
    }
}
