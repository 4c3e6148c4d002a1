/*
 * Tests one parameter of the current quest event against a constant. parseCompare turns text such
 * as "p3 >= 10" into a compare that holds the parameter number, an operator code and either a
 * number or a quoted string. isTrueOrFalse then reads the first quest event from QuestEventHandler
 * and checks that it is the event this compare is bound to. It returns 1 for true, 0 for false,
 * and -1 when there is no matching event to test.
 */
namespace feudals2
{
    using System;

    public class QCCompare
    {
        /// <summary>
        /// Numeric form with type 0; isTrueOrFalse uses only numberValue.
        /// </summary>
        public QCCompare(int eventSubEvent, int numParam, int operation, float numberValue)
        {
            this.eventSubEvent = eventSubEvent;
            type = 0;
            this.numParam = numParam;
            this.operation = operation;
            this.numberValue = numberValue;
        }

        /// <summary>
        /// String form with type 1; the parameter is compared as a string, not parsed as a number.
        /// </summary>
        public QCCompare(int eventSubEvent, int numParam, int operation, string stringValue)
        {
            this.eventSubEvent = eventSubEvent;
            type = 1;
            this.numParam = numParam;
            this.operation = operation;
            this.stringValue = stringValue;
        }

        public static QCCompare parseCompare(int eventSubEvent, string str)
        {
            // The pattern is not anchored, so it can match inside a longer string, and no match
            // returns null. For "P3 >= 10", group 2 is "3", group 3 is ">=" and group 4 is "10".
            System.Text.RegularExpressions.Match match = comparePattern.Match(str);
            if (match.Success)
            {
                int num = Convert.ToInt32(match.Groups[2].Value);
                int operation = 0;
                // Operator codes are "<" -2, "<=" -1, ">=" 1, ">" 2 and "!=" 3. Any other run of
                // these characters, such as "=" or "==", leaves 0, which isTrueOrFalse treats as
                // equality.
                if (match.Groups[3].Value.Equals("<"))
                {
                    operation = -2;
                }
                else
                {
                    if (match.Groups[3].Value.Equals("<="))
                    {
                        operation = -1;
                    }
                    else
                    {
                        if (match.Groups[3].Value.Equals(">="))
                        {
                            operation = 1;
                        }
                        else
                        {
                            if (match.Groups[3].Value.Equals(">"))
                            {
                                operation = 2;
                            }
                            else
                            {
                                if (match.Groups[3].Value.Equals("!="))
                                {
                                    operation = 3;
                                }
                            }
                        }
                    }
                }
                // A value wrapped in double quotes becomes a string compare that holds the text
                // between the quotes.
                System.Text.RegularExpressions.Match match2 = stringValuePattern.Match(match.Groups[4].Value);
                if (match2.Success)
                {
                    return new QCCompare(eventSubEvent, num, operation, match2.Groups[1].Value);
                }
                // Otherwise the value must parse as a float, so "p3 >= 10" gives numberValue 10; a
                // value that is not a number makes Convert.ToSingle throw.
                return new QCCompare(eventSubEvent, num, operation, Convert.ToSingle(match.Groups[4].Value));
            }
            else
            {
                return null;
            }
        }

        public virtual int isTrueOrFalse()
        {
            QuestEvent firstQuestEvent = QuestEventHandler.getFirstQuestEvent();
            if (firstQuestEvent != null)
            {
                // An eventSubEvent that is a multiple of 1000 matches a whole event type. For
                // example, 5000 accepts any event whose getEventType() is 5, while 5006 needs
                // getEventSubEvent() to be exactly 5006.
                if (firstQuestEvent.getEventSubEvent() == eventSubEvent
                     || eventSubEvent % 1000 == 0 && eventSubEvent / 1000 == firstQuestEvent.getEventType())
                {
                    string text = null;
                    // numParam 2 to 5 selects that parameter; any other number reads param6.
                    if (numParam == 2)
                    {
                        text = firstQuestEvent.param2;
                    }
                    else
                    {
                        if (numParam == 3)
                        {
                            text = firstQuestEvent.param3;
                        }
                        else
                        {
                            if (numParam == 4)
                            {
                                // param4 is an object, so here it must hold a string or null, or
                                // the cast throws.
                                text = (string)firstQuestEvent.param4;
                            }
                            else
                            {
                                if (numParam == 5)
                                {
                                    text = firstQuestEvent.param5;
                                }
                                else
                                {
                                    text = firstQuestEvent.param6;
                                }
                            }
                        }
                    }
                    if (type == 0)
                    {
                        switch (operation)
                        {
                            case -2:
                                // Convert.ToSingle turns a null parameter into 0, so for "p5 < 1"
                                // a missing param5 counts as true.
                                if (Convert.ToSingle(text) < numberValue)
                                {
                                    return 1;
                                }
                                break;

                            case -1:
                                if (Convert.ToSingle(text) <= numberValue)
                                {
                                    return 1;
                                }
                                break;

                            case 0:
                                // Equality is checked exactly on floats, with no tolerance.
                                if (Convert.ToSingle(text) == numberValue)
                                {
                                    return 1;
                                }
                                break;

                            case 1:
                                if (Convert.ToSingle(text) >= numberValue)
                                {
                                    return 1;
                                }
                                break;

                            case 2:
                                if (Convert.ToSingle(text) > numberValue)
                                {
                                    return 1;
                                }
                                break;

                            case 3:
                                if (Convert.ToSingle(text) != numberValue)
                                {
                                    return 1;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // With text "b" and stringValue "a" the result is positive, so operator
                        // code 2 returns 1. A null parameter throws here.
                        int result = text.CompareTo(stringValue);
                        switch (operation)
                        {
                            case -2:
                                if (result < 0)
                                {
                                    return 1;
                                }
                                break;

                            case -1:
                                if (result <= 0)
                                {
                                    return 1;
                                }
                                break;

                            case 0:
                                if (result == 0)
                                {
                                    return 1;
                                }
                                break;

                            case 1:
                                if (result >= 0)
                                {
                                    return 1;
                                }
                                break;

                            case 2:
                                if (result > 0)
                                {
                                    return 1;
                                }
                                break;

                            case 3:
                                if (result != 0)
                                {
                                    return 1;
                                }
                                break;
                        }
                    }
                    // Reached when the event matched but the comparison failed, or when the
                    // operator code lies outside -2..3.
                    return 0;
                }
            }
            // There is no first quest event, or it belongs to a different event or sub event.
            return -1;
        }

        public virtual int getNumParam()
        {
            return numParam;
        }

        public virtual string getStringValue()
        {
            return stringValue;
        }

        private int eventSubEvent;

        /// <summary>
        /// 0 means a numeric compare against numberValue; 1 means a string compare against
        /// stringValue.
        /// </summary>
        private int type;

        private int numParam;

        /// <summary>
        /// Operator code from parseCompare, from -2 to 3 as mapped there.
        /// </summary>
        private int operation;

        private float numberValue;

        private string stringValue;

        /// <summary>
        /// Group 1 is the P prefix with its digits, group 2 the parameter number, group 3 the
        /// operator characters and group 4 the value up to the next whitespace.
        /// </summary>
        private static System.Text.RegularExpressions.Regex comparePattern = new System.Text.RegularExpressions.Regex("\\s*([Pp]+(\\d+))\\s*([<>=!]+)\\s*(\\S*)\\s*");

        /// <summary>
        /// The match is greedy, so the string runs from the first to the last double quote in the
        /// value.
        /// </summary>
        private static System.Text.RegularExpressions.Regex stringValuePattern = new System.Text.RegularExpressions.Regex("\"([\\S\\s]*)\"");
    }
}
