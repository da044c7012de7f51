using System.Collections;

namespace JaltaTro
{
    /// <summary>
    /// reports things to display when the round starts.
    /// </summary>
    public class StartRoundReporter
    {
        /// <summary>
        /// Null until a round start is reported. The HP and SP counts start at zero.
        /// </summary>
        public Charakter roundStarter = null;

        public int regeneratedHP = 0;
        public int regeneratedSP = 0;
        
        public ArrayList temporaryEffexReporter;

        public StartRoundReporter()
        {
            temporaryEffexReporter = new ArrayList();
        }
    }
}
