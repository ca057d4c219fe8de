/*
 * Rewrites script expressions and reads if/else-if/else/end-if condition markers.
 * TranslateScriptString applies the base translation first, then the zero-orientation rewrite,
 * then GetParam rounding. The condition expressions of if and else-if markers pass through
 * TranslateConditionString, which by default uses the same chain. LoadBlockReferring tries the
 * marker node names only when the base reader returns no block.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3072 : domOptfileReader3071
	{
		public domOptfileReader3072( INotifierInteractive a_notifier ) : base( a_notifier ) { }

		/// <summary>
		/// Matches three GetParam("%pr(X)%") == 0 terms joined by &amp;&amp;, with any whitespace
		/// around the tokens. Each X may be IOV, JOV or KOV, for example GetParam("%pr(IOV)%")==0
		/// &amp;&amp; GetParam("%pr(JOV)%") == 0 &amp;&amp; GetParam("%pr(KOV)%")==0.
		/// </summary>
		static System.Text.RegularExpressions.Regex s_reZeroOrientationVectorCheck = new System.Text.RegularExpressions.Regex(
			@"GetParam\s*\(\s*""%pr\((IOV|JOV|KOV)\)%""\s*\)\s*==\s*0\s*&&\s*GetParam\s*\(\s*""%pr\((IOV|JOV|KOV)\)%""\s*\)\s*==\s*0\s*&&\s*GetParam\s*\(\s*""%pr\((IOV|JOV|KOV)\)%""\s*\)\s*==\s*0"
		, System.Text.RegularExpressions.RegexOptions.CultureInvariant
		);

		protected virtual string TranslateZeroOrientationVectorCheck( string a_sExpression )
		{
			// Every match is replaced with the KOV > 0.999 test, and the text around the match is
			// kept unchanged.
			return s_reZeroOrientationVectorCheck.Replace( a_sExpression, "GetParam(\"%pr(KOV)%\") > 0.999" );
		}

		protected virtual string TranslateConditionString( string a_sCondition )
		{
			return TranslateScriptString( a_sCondition );
		}

		public override string TranslateScriptString( string a_sValue )
		{
			// Rounding runs last, so it sees the text after the orientation check has already been
			// rewritten.
			return TranslateGetParamRounding( TranslateZeroOrientationVectorCheck ( base.TranslateScriptString( a_sValue ) ) );
		}

		public override domBlock LoadBlockReferring( XmlElement a_node )
		{
			domBlock block = base.LoadBlockReferring( a_node );

			if( block != null )
			{
				return block;
			}
			else if( a_node.Name == "pmp:cmd-item-condition-marker-if" )
			{
				// The marker is created with "false" as its expression, which is then overwritten
				// with the translated expression attribute.
				domBlockConditionMarkerIf blockConditionMarkerIf = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerIf( m_optfile.Parameters, m_optfile.Commands, "false" );
				blockConditionMarkerIf.Expression = TranslateConditionString( a_node.GetAttribute( "expression" ) );
				block = blockConditionMarkerIf;
			}
			else if( a_node.Name == "pmp:cmd-item-condition-marker-else-if" )
			{
				domBlockConditionMarkerElseIf blockConditionMarkerElseIf = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElseIf( m_optfile.Parameters, m_optfile.Commands, "false" );
				blockConditionMarkerElseIf.Expression = TranslateConditionString( a_node.GetAttribute( "expression" ) );
				block = blockConditionMarkerElseIf;
			}
			else if( a_node.Name == "pmp:cmd-item-condition-marker-else" )
			{
				// Else and end-if markers carry no expression.
				block = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElse();
			}
			else if( a_node.Name == "pmp:cmd-item-condition-marker-end-if" )
			{
				block = domFactory<domBlockListFactory>.Instance.CreateConditionMarkerEndIf();
			}

			// A node that matches no known name gives null here.
			return block;
		}
	}
}
