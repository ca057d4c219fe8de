/*
 * Keeps the script's domFunction entries keyed by id, lets a visitor walk them, and can make its
 * set of ids match another list.
 */
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   List of functions. </summary>
public class domFunctionList: domIdentifiedElementList<domFunction,domScript,IOptfileVisitor>
{
        /// <summary>   Default constructor. </summary>
        public domFunctionList()
        {
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                // When VisitStart returns false, neither the functions nor VisitEnd are visited.
                if(a_visitor.VisitStart(this))
                {
                        foreach(domFunction function in Values)
                                function.Accept(a_visitor);
                
                        a_visitor.VisitEnd(this);
                }
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                return domCloner.CloneMapList<domFunctionList,domFunction>(this);
        }

        public override eContext Context
        {
                get {return eContext.Script;}
        }

        /// <summary>
        /// Example: this list holds A and B and the argument holds B and C. C is added, then A is
        /// removed, leaving B and C, where B is still this list's own object and not the
        /// argument's.
        /// </summary>
        public void Merge(domFunctionList a_functionList)
        {
                foreach(domFunction newFunction in a_functionList.Values)
                {
                    // Existing entries with the same id are left as they are; only missing ids are
                    // added, using the argument's objects, which are not cloned here.
                    if(!ContainsKey(newFunction.Id))
                        Add(newFunction);
                }

                // Ids to drop are collected first and removed in a second loop, so the list is not
                // changed while its Values are being enumerated.
                List<string> ListKillnFunction = new List<string>();
                foreach(domFunction oldFunction in Values)
                {
                        if(!a_functionList.ContainsKey(oldFunction.Id))
                                ListKillnFunction.Add(oldFunction.Id);
                }
                foreach(string strFunctionName in ListKillnFunction)
                
                        Remove(strFunctionName);
        }
}
}
