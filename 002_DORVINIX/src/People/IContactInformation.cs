/*
 * Contact detail with a kind and an array of text lines; Address returns null for the text.
 */
using System;

namespace DORVINIX.People
{
    public interface IContactInformation
    {
        ContactInformationType Type { get; }

        string[] Text { get; }
    }
}
