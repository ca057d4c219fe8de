/*
 * Builds the postprocessor's table of built-in commands and creates single commands on request.
 * CreatePrototypes starts from an empty domCommandList supplied by the factory base. It fills that
 * list through CreateCommandGeneric, one call per built-in command. Every prototype is therefore a
 * domCommandGeneric carrying an id, a display name, a category, a help string and a sort index.
 * CreateCommandUser builds the other kind, a domCommandUser, which always gets the User category
 * and an empty help string. None of the methods shown reads or writes a field, so each call builds
 * new objects.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
   /// <summary>
   /// Factory for creation of command list prototypes and CL commands.
   /// </summary>
   public class domCommandFactory : domFactoryWithPrototypeList<domCommandFactory, domCommandList>
   {
      #region Methods

      /// <summary>
      /// Создание объекта для стандартной команды ПП.
      /// </summary>
      /// <param name="a_sId">Идентификатор</param>
      /// <param name="a_sName">Имя команды</param>
      /// <param name="a_сommandGroup">Control flag for command in block.</param>
      /// <param name="a_sHelp">Help hint.</param>
      /// <param name="a_Index">Индекс команды (для сортировки команд).</param>
      /// <returns>Указатель на вновь созданный объект.</returns>
      public domCommandGeneric CreateCommandGeneric(string a_sId, string a_sName, eCommandCategory a_сommandGroup, string a_sHelp, int a_Index)
      {
         // Passes all five arguments straight to the domCommandGeneric constructor. a_Index
         // replaces the Int32.MaxValue default of that class's m_Index and is read back through
         // its Index property for ordering. Nothing is checked here, so an empty id or name, or a
         // repeated index, is accepted as given.
         return new domCommandGeneric(a_sId, a_sName, a_сommandGroup, a_sHelp, a_Index);
      }

      /// <summary>
      /// Создание объекта для пользовательской команды ПП.
      /// </summary>
      /// <param name="a_sId">Идентификатор</param>
      /// <param name="a_sName">Имя команды</param>
      /// <returns>Указатель на вновь созданный объект.</returns>
      public domCommandUser CreateCommandUser(string a_sId, string a_sName)
      {
         // User commands get no index and no help text. The category is fixed to
         // eCommandCategory.User and the help string to empty, whatever the caller passes. The
         // resulting object reports IsUser as true, which is the test domCommandList.User uses to
         // separate it from the built-in entries listed by Generic.
         return new domCommandUser(a_sId, a_sName, eCommandCategory.User, "");
      }

      /// <summary>
      /// Produces the full built-in table in one fixed sequence. Each entry is added once, in
      /// increasing index order. Categories run from BeforeMain through ControllerSwitches, Move,
      /// Tool, Drilling, Probing, Arc, Spline and Misc to AfterMain. domCommandList.Accept walks
      /// its items through the ByName view, and this code does not fix that view's order. The index
      /// argument, not the order of the Add calls, records the intended sequence.
      /// </summary>
      override public domCommandList CreatePrototypes()
      {
         // CreateEmptyList comes from the factory base. The list it returns reports
         // eContext.Command as its Context, which the unique name generator uses for command
         // names.
         domCommandList commands = CreateEmptyList();

         // The first argument is the id under which the command is stored. Every id in this table
         // is distinct. Most ids have two letters and a few have three, for example UCC or RRS.
         // The fourth argument is the help string, and the last one is the index.
         commands.Add(CreateCommandGeneric("TP", "Toolpath Start"                  ,eCommandCategory.BeforeMain       , "/49733.htm",  1));
         commands.Add(CreateCommandGeneric("PS", "Program Start"                   ,eCommandCategory.BeforeMain       , "/49693.htm",  2));
         commands.Add(CreateCommandGeneric("CC", "Cutter Compensation On"          ,eCommandCategory.ControllerSwitches, "/49720.htm",  3));
         commands.Add(CreateCommandGeneric("FC", "Cutter Compensation Off"         ,eCommandCategory.ControllerSwitches, "/49721.htm",  4));
         commands.Add(CreateCommandGeneric("CO", "Coolant On"                      ,eCommandCategory.ControllerSwitches, "/49722.htm",  5));
         commands.Add(CreateCommandGeneric("CR", "Coolant Off"                     ,eCommandCategory.ControllerSwitches, "/49723.htm",  6));
         // An empty help string is passed where an entry has no help page. The multi-axis and
         // workplane switches at indexes 7 to 10 and 13 are examples.
         commands.Add(CreateCommandGeneric("MN", "Set Multi-Axis On"               ,eCommandCategory.ControllerSwitches, ""          ,  7));
         commands.Add(CreateCommandGeneric("MF", "Set Multi-Axis Off"              ,eCommandCategory.ControllerSwitches, ""          ,  8));
         commands.Add(CreateCommandGeneric("WN", "Set Workplane On"                ,eCommandCategory.ControllerSwitches, ""          ,  9));
         commands.Add(CreateCommandGeneric("WF", "Set Workplane Off"               ,eCommandCategory.ControllerSwitches, ""          , 10));
         commands.Add(CreateCommandGeneric("ON", "Spindle On"                      ,eCommandCategory.ControllerSwitches, "/49724.htm",  11));
         commands.Add(CreateCommandGeneric("OF", "Spindle Off"                     ,eCommandCategory.ControllerSwitches, "/49725.htm",  12));
         commands.Add(CreateCommandGeneric("OW", "Workplane Setting"               ,eCommandCategory.ControllerSwitches, ""          , 13));
         // Move commands hold indexes 14 to 19 and tool loading holds 20 and 21, so both groups
         // sort before any drilling entry.
         commands.Add(CreateCommandGeneric("MM", "Motion Mode Change"              ,eCommandCategory.Move              , "/49694.htm", 14));
         commands.Add(CreateCommandGeneric("MS", "Motion Part Start"               ,eCommandCategory.Move              , "/49730.htm", 15));
         commands.Add(CreateCommandGeneric("BR", "First Move After Toolchange"     ,eCommandCategory.Move              , "/49695.htm", 16));
         commands.Add(CreateCommandGeneric("FR", "From"                            ,eCommandCategory.Move              , ""          , 17));
         commands.Add(CreateCommandGeneric("RM", "Move Rapid"                      ,eCommandCategory.Move              , "/49697.htm", 18));
         commands.Add(CreateCommandGeneric("LM", "Move Linear"                     ,eCommandCategory.Move              , "/49698.htm", 19));
         commands.Add(CreateCommandGeneric("LF", "Load Tool First"                 ,eCommandCategory.Tool              , "/49699.htm", 20));
         commands.Add(CreateCommandGeneric("LT", "Load Tool"                       ,eCommandCategory.Tool              , "/49700.htm", 21));

         // Every drilling entry, from SY at index 22 to EY at index 51, passes the same help
         // string. In index order the start and end commands enclose the setup variants listed
         // between them.
         commands.Add(CreateCommandGeneric("SY", "Drilling Cycle Start"            ,eCommandCategory.Drilling     , "/51081.htm", 22));
         commands.Add(CreateCommandGeneric("CY", "Move in Cycle"                   ,eCommandCategory.Drilling     , "/51081.htm", 23));
         commands.Add(CreateCommandGeneric("CS", "Single Pecking Setup"            ,eCommandCategory.Drilling     , "/51081.htm", 24));
         commands.Add(CreateCommandGeneric("CD", "Deep Drill Setup"                ,eCommandCategory.Drilling     , "/51081.htm", 25));
         commands.Add(CreateCommandGeneric("CE", "Deep Drill 2 Setup"              ,eCommandCategory.Drilling     , "/51081.htm", 26));
         commands.Add(CreateCommandGeneric("CB", "Break Chip Setup"                ,eCommandCategory.Drilling     , "/51081.htm", 27));
         commands.Add(CreateCommandGeneric("CT", "Tapping Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 28));
         commands.Add(CreateCommandGeneric("CA", "Rigid Tapping Setup"             ,eCommandCategory.Drilling     , "/51081.htm", 29));
         commands.Add(CreateCommandGeneric("CH", "Helical Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 30));
         commands.Add(CreateCommandGeneric("CG", "Reverse Helical Setup"           ,eCommandCategory.Drilling     , "/51081.htm", 31));
         commands.Add(CreateCommandGeneric("BA", "Ream Setup"                      ,eCommandCategory.Drilling     , "/51081.htm", 32));
         commands.Add(CreateCommandGeneric("BB", "Counter Bore Setup"              ,eCommandCategory.Drilling     , "/51081.htm", 33));
         commands.Add(CreateCommandGeneric("BC", "Bore 3 Setup"                    ,eCommandCategory.Drilling     , "/51081.htm", 34));
         commands.Add(CreateCommandGeneric("BD", "Bore 4 Setup"                    ,eCommandCategory.Drilling     , "/51081.htm", 35));
         commands.Add(CreateCommandGeneric("BE", "Bore 5 Setup"                    ,eCommandCategory.Drilling     , "/51081.htm", 36));
         commands.Add(CreateCommandGeneric("SA", "Helical Clockwise Setup"         ,eCommandCategory.Drilling     , "/51081.htm", 37));
         commands.Add(CreateCommandGeneric("SC", "Reverse Helical CW Setup"        ,eCommandCategory.Drilling     , "/51081.htm", 38));
         commands.Add(CreateCommandGeneric("SD", "Profile Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 39));
         commands.Add(CreateCommandGeneric("SF", "Profile CW Setup"                ,eCommandCategory.Drilling     , "/51081.htm", 40));
         commands.Add(CreateCommandGeneric("SG", "Fine Boring Setup"               ,eCommandCategory.Drilling     , "/51081.htm", 41));
         commands.Add(CreateCommandGeneric("SH", "Cycle 1 Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 42));
         commands.Add(CreateCommandGeneric("SI", "Cycle 2 Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 43));
         commands.Add(CreateCommandGeneric("SJ", "Cycle 3 Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 44));
         commands.Add(CreateCommandGeneric("SK", "Cycle 4 Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 45));
         commands.Add(CreateCommandGeneric("SL", "Cycle 5 Setup"                   ,eCommandCategory.Drilling     , "/51081.htm", 46));
         // The four thread milling commands use three-letter ids. Nothing in this factory limits
         // how long an id may be.
         commands.Add(CreateCommandGeneric("UCC","Thread Mill Upwards CCW"         ,eCommandCategory.Drilling     , "/51081.htm", 47));
         commands.Add(CreateCommandGeneric("UCW","Thread Mill Upwards CW"          ,eCommandCategory.Drilling     , "/51081.htm", 48));
         commands.Add(CreateCommandGeneric("DCC","Thread Mill Downwards CCW"       ,eCommandCategory.Drilling     , "/51081.htm", 49));
         commands.Add(CreateCommandGeneric("DCW","Thread Mill Downwards CW"        ,eCommandCategory.Drilling     , "/51081.htm", 50));
         commands.Add(CreateCommandGeneric("EY", "Drilling Cycle End"              ,eCommandCategory.Drilling     , "/51081.htm", 51));

         // Probing commands hold indexes 52 to 57, with OB as the cycle start and OE as the cycle
         // end. The moves OR, OS, OT and OC sit between them.
         commands.Add(CreateCommandGeneric("OB", "Probing Cycle Start"             ,eCommandCategory.Probing     , "/49712.htm", 52));
         commands.Add(CreateCommandGeneric("OR", "Probing Move Rapid"              ,eCommandCategory.Probing     , "/49714.htm", 53));
         commands.Add(CreateCommandGeneric("OS", "Probing Move Safe"               ,eCommandCategory.Probing     , "/49715.htm", 54));
         commands.Add(CreateCommandGeneric("OT", "Probing Move Touch"              ,eCommandCategory.Probing     , "/49716.htm", 55));
         commands.Add(CreateCommandGeneric("OC", "Probing Move Composite"          ,eCommandCategory.Probing     , "/49718.htm", 56));
         commands.Add(CreateCommandGeneric("OE", "Probing Cycle End"               ,eCommandCategory.Probing     , "/49719.htm", 57));

         // The four arc commands share one help string. CI is the setup entry, and KC, JC and IC
         // are the moves named for the XY, XZ and YZ planes.
         commands.Add(CreateCommandGeneric("CI", "Circular Move Setup"             ,eCommandCategory.Arc         , "/49587.htm", 58));
         commands.Add(CreateCommandGeneric("KC", "Circular Move XY"                ,eCommandCategory.Arc         , "/49587.htm", 59));
         commands.Add(CreateCommandGeneric("JC", "Circular Move XZ"                ,eCommandCategory.Arc         , "/49587.htm", 60));
         commands.Add(CreateCommandGeneric("IC", "Circular Move YZ"                ,eCommandCategory.Arc         , "/49587.htm", 61));

         // The spline start and spline move commands take indexes 62 and 63 and have separate help
         // strings.
         commands.Add(CreateCommandGeneric("SB", "Spline Start"                    ,eCommandCategory.Spline      , "/51311.htm", 62));
         commands.Add(CreateCommandGeneric("SM", "Spline Move"                     ,eCommandCategory.Spline      , "/51312.htm", 63));

         // Misc entries run from index 64 to 73. Only FE and ST carry a help string; the rest pass
         // an empty one.
         commands.Add(CreateCommandGeneric("FE", "Feed Rate Set"                   ,eCommandCategory.Misc        , "/49727.htm", 64));
         commands.Add(CreateCommandGeneric("ST", "Comment"                         ,eCommandCategory.Misc        , "/49728.htm", 65));
         commands.Add(CreateCommandGeneric("SP", "Print"                           ,eCommandCategory.Misc        , ""          , 66));
         commands.Add(CreateCommandGeneric("DT", "Set Data"                        ,eCommandCategory.Misc        , ""          , 67));
         commands.Add(CreateCommandGeneric("TI", "Toolpath Initialisation"         ,eCommandCategory.Misc        , ""          , 68));
         commands.Add(CreateCommandGeneric("PP", "Postprocessor Function"          ,eCommandCategory.Misc        , ""          , 69));
         commands.Add(CreateCommandGeneric("SN", "Workpiece Coordinate System Setup" ,eCommandCategory.Misc    , ""          , 70));
         // The three RR commands follow one another at indexes 71, 72 and 73: the retract start,
         // the manual mode reconfigure and the retract end.
         commands.Add(CreateCommandGeneric("RRS", "Retract and Reconfigure Start"  ,eCommandCategory.Misc        , ""          , 71));
         commands.Add(CreateCommandGeneric("RRR", "Reconfigure for Manual mode"    ,eCommandCategory.Misc        , ""          , 72));
         commands.Add(CreateCommandGeneric("RRE", "Retract and Reconfigure End"    ,eCommandCategory.Misc        , ""          , 73));
         // No entry takes index 74. TE and PE take 75 and 76, so by index they still sort after
         // every other built-in command, including RRE at 73.
         commands.Add(CreateCommandGeneric("TE", "Toolpath End"                    ,eCommandCategory.AfterMain   , ""          , 75));
         commands.Add(CreateCommandGeneric("PE", "Program End"                     ,eCommandCategory.AfterMain   , "/49734.htm", 76));

         // The filled list goes to the caller. A later call builds a separate list holding new
         // command objects, so changes to one result do not reach the other through this factory.
         return commands;
      }
      #endregion

   }
}
