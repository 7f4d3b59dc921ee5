/*
 * Holds a previous and a new integer and reports the change between them.
 */
namespace BrilaVel.MyControls
{
    public class StepperValue
    {
        public int OldVal { get; set; }
        public int NewVal { get; set; }
        public int DiffVal
        {
            get
            {
                // Positive when NewVal is larger: OldVal 3, NewVal 5 gives 2.
                return NewVal - OldVal;
            }
        }

        public StepperValue()
        {

        }
    }
}
