/*
 * Holds a call participant's name and number as strings; an integer ID is stored through ToString,
 * and ToString formats both as "name [number]", so a participant named Desk with number 42 prints
 * "Desk [42]".
 */
namespace jaltaRen.UnitTests.Common
{
    public class CallParticipant
    {
        public string Name { 
            get;
            set;
        }

        public string Number { 
            get;
            set;
        }

        public CallParticipant(string participantName, string typedDigits)
        {
            Name = participantName;
            Number = typedDigits;
        }

        public CallParticipant(string participantName, int participantInternalID)
        {
            Name = participantName;
            Number = participantInternalID.ToString();
        }

        /// <summary>
        /// Represent a participant using just a number
        /// </summary>
        /// <param name="number">The participant number</param>
        public CallParticipant(string number) :
            this(" ", number)
        {   
        }


        public override string ToString()
        {
            return string.Format("{0} [{1}]", Name, Number);
        }
    }
}
