/*
 * Carries a question id fixed at construction, plus a Parameter and an Answer that any holder may
 * read and replace.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domQuestion : IQuestion
    {
        private eQuestion m_id;
        private object m_parameter;
        private object m_answer;
        /// <summary>
        /// The id has no setter, so a question keeps the same id for its whole lifetime.
        /// </summary>
        public domQuestion(eQuestion a_id)
        {
            m_id = a_id;
        }
        /// <summary>
        /// Implements IQuestion.Id
        /// </summary>
        public eQuestion Id { get { return m_id; } }
        /// <summary>
        /// Implements IQuestion.Parameter
        /// </summary>
        public object Parameter { get { return m_parameter; } set { m_parameter = value; } }
        /// <summary>
        /// Implements IQuestion.Answer
        /// </summary>
        public object Answer { get { return m_answer; } set { m_answer = value; } }
    }
}
