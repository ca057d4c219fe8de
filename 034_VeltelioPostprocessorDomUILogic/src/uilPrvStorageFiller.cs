/*
 * Fills a uilPrvStorage for a command preview by running a visitor over a command's Blocks or a
 * table's Columns. Each visitor receives this filler, through which it reaches Storage and
 * Optfile. Each FillStorage call replaces the visitor kept from the previous call.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Заполняет структуру хранения для предпросмотра команд
    /// </summary>
    public class uilPrvStorageFiller
    {
        
        public uilPrvStorageFiller(Application.IOptfileContainer a_OptfileHandler, uilPrvStorage a_storage)
        {
            this.m_optfileHandler = a_OptfileHandler;
            this.m_storage = a_storage;
        }
       
        public uilPrvStorage Storage
        {
            get { return this.m_storage; }
        }

        /// <summary>
        /// Read from the container on each access rather than cached, so it reflects whatever
        /// optfile the container holds at that moment.
        /// </summary>
        public domOptfile Optfile { get { return this.m_optfileHandler.Optfile; } }

        public void FillStorage(domCommandBase a_obj)
        {
            m_commandsVisitor = CreateVisitor(a_obj);
            a_obj.Blocks.Accept(m_commandsVisitor);
        }

        public void FillStorage(domTable a_obj)
        {
            // A table always gets the general visitor, whatever its contents.
            m_commandsVisitor = new uilPrvCommandsVisitor(this);
            a_obj.Columns.Accept(m_commandsVisitor);
        }

        /// <summary>
        /// The Ids KC, JC, IC, CI, OT and OC each get their own visitor. Any other Id is tested
        /// first as a cycle setup, then as a tool change, and otherwise falls back to the general
        /// visitor. An Id passing both tests therefore gets the cycle-setup visitor, which is also
        /// handed the command itself.
        /// </summary>
        private uilPrvCommandsVisitor CreateVisitor(domCommandBase a_obj)
        {
            switch (a_obj.Id)
            {
                case "KC":
                    return new uilPrvCommandKCVisitor(this);
                case "JC":
                    return new uilPrvCommandJCVisitor(this);
                case "IC":
                    return new uilPrvCommandICVisitor(this);
                case "CI":
                    return new uilPrvCommandCIVisitor(this);
                case "OT":
                    return new uilPrvCommandOTVisitor(this);
                case "OC":
                    return new uilPrvCommandOCVisitor(this);
                default:
                    if (domCommandBase.IsCycleSetup(a_obj.Id))
                        return new uilPrvCyclesSetupCommandsVisitor(this, a_obj);
                    break;
            }
            if (domCommandBase.IsToolChange(a_obj.Id))
                return new uilPrvToolChangeCommandsVisitor(this);

            return new uilPrvCommandsVisitor(this);
        }

        private Application.IOptfileContainer m_optfileHandler;
        private uilPrvCommandsVisitor m_commandsVisitor;
        private uilPrvStorage m_storage;
    }
}
