/*
 * Read-only pair of reward caps for one mini-game, maximum experience and maximum gold; the
 * constructor sets both, and the properties only return them.
 */
namespace WelbeVel.Modules.Common
{
    public class MiniGameData
    {
        private int _maximumXP;
        private int _maximumGold;

        public MiniGameData(int maximumXP, int maximumGold)
        {
            _maximumXP = maximumXP;
            _maximumGold = maximumGold;
        }

        public int MaximumXP
        {
            get
            {
                return _maximumXP;
            }
        }

        public int MaximumGold
        {
            get
            {
                return _maximumGold;
            }
        }
    }
}
