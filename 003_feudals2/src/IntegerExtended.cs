namespace feudals2
{
    /// <summary>
    /// Mutable integer wrapper
    /// </summary>
    public class IntegerExtended
    {

        /// <summary>
        /// Current value
        /// </summary>
        private int val;

        /// <summary>
        /// Default constructor
        /// </summary>
        public IntegerExtended()
        {
            val = 0;
        }

        /// <summary>
        /// Constructor for certain value
        /// </summary>
        /// <param name="value"></param>
        public IntegerExtended(int value)
        {
            val = value;
        }

        public int getValue()
        {
            return val;
        }

        public IntegerExtended addAndGet(int valueToAdd)
        {
            val += valueToAdd;
            return this;
        }
    }
}
