/*
 * Holds one contact event, a date with an EventType, and turns it into a gContact:event XML
 * element or into numbered context outputs. A custom type is written as an escaped label
 * attribute. A known type is written through its rel value. A constructed event keeps only the
 * converted date, not the caller's text.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
    internal sealed class ContactEvent
    {
        private String value = "";
        private EventType eventType = EventType.Anniversary;

        public ContactEvent(String value, EventType type)
        {
            // The raw text goes to DateParser.qr, and that result's qG is called with the
            // yyyy-MM-dd pattern. Only the string qG returns is stored.
            this.value = DateParser.qr(value).qG("yyyy-MM-dd");
            eventType = type;
        }

        public String ToXml()
        {
            String result;
            // When ApiHelper.jI(value) is true, no element is built and an empty string comes
            // back.
            if (!ApiHelper.jI(value)) {
                if (eventType.IsCustom()) {
                    result = "<gContact:event label='" + SecurityElement.Escape(eventType.GetName()) + "'><gd:when startTime='" + value + "' /></gContact:event>";
                }
                else {
                    result = "<gContact:event rel='" + eventType.GetValue() + "'><gd:when startTime='" + value + "' /></gContact:event>";
                }
            }
            else {
                result = "";
            }
            return result;
        }

        public EventType GetEventType()
        {
            return eventType;
        }

        public void WriteOutputs(RSBContext context)
        {
            if (eventType.IsCustom()) {
                context.SetOutput("event_customtype#", eventType.GetName());
                context.SetOutput("event_custom#", value);
            }
            else {
                // A known type builds its key from its lowered name, so Anniversary writes to
                // event_anniversary#. Every custom type uses the fixed event_customtype# and
                // event_custom# pair instead.
                context.SetOutput("event_" + eventType.GetName().ToLower() + "#", value);
            }
        }
    }
}
