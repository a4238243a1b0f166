/*
 * Turns one BookmarkInsertion choice into the text to put at a bookmark, taken from the sender or
 * recipient contact in BookmarkData, or from today's date. Each contact-based choice returns an
 * empty string when the contact it needs is null. Any choice without a case also falls through to
 * an empty string. Titles come from the contact's Basic group and addresses from its Location
 * group, read by fixed field names.
 */
using System;

namespace DORVINIX.Documents
{
    public static class BookmarkManager
    {
        public static string GetBookmarkText (BookmarkInsertion insertion, BookmarkData data)
        {
            switch (insertion)
            {
                case BookmarkInsertion.RecipientFirstLast:
                    if (data.Recipient == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        return (data.Recipient.FirstName + " " + data.Recipient.LastName);
                    }
                case BookmarkInsertion.RecipientTitleFirstLast:
                    if (data.Recipient == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        // The title is followed by a period and a space, so a title of Dr gives
                        // Dr. First Last.
                        return (data.Recipient.InformationManager.Groups["Basic"]["Title"].ToString () + ". " + data.Recipient.FirstName + " " + data.Recipient.LastName);
                    }
                case BookmarkInsertion.RecipientTitleLast:
                    if (data.Recipient == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        // This form drops the first name, giving Title. Last.
                        return (data.Recipient.InformationManager.Groups["Basic"]["Title"].ToString () + ". " + data.Recipient.LastName);
                    }
                case BookmarkInsertion.SenderFirstLast:
                    if (data.Sender == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        return (data.Sender.FirstName + " " + data.Sender.LastName);
                    }
                case BookmarkInsertion.SenderTitleFirstLast:
                    if (data.Sender == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        return (data.Sender.InformationManager.Groups["Basic"]["Title"].ToString () + ". " + data.Sender.FirstName + " " + data.Sender.LastName);
                    }
                case BookmarkInsertion.SenderTitleLast:
                    if (data.Sender == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        return (data.Sender.InformationManager.Groups["Basic"]["Title"].ToString () + ". " + data.Sender.LastName);
                    }
                case BookmarkInsertion.SenderCompany:
                    if (data.Sender == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        return (data.Sender.CompanyName);
                    }
                case BookmarkInsertion.SenderAddressLine1:
                    if (data.Sender == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        // The first address line is the street address field alone.
                        return (data.Sender.InformationManager.Groups["Location"]["Street Address"].StringValue);
                    }
                case BookmarkInsertion.SenderAddressLine2:
                    if (data.Sender == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        // The second address line has the form City, State Zip, for example
                        // Springfield, IL 62704.
                        return (data.Sender.InformationManager.Groups["Location"]["City"].StringValue + ", " + data.Sender.InformationManager.Groups["Location"]["State"].StringValue + " " + data.Sender.InformationManager.Groups["Location"]["Zip Code"].StringValue);
                    }
                case BookmarkInsertion.RecipientAddressLine1:
                    if (data.Recipient == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        // Recipient address lines use the same fields and format as the sender's.
                        return (data.Recipient.InformationManager.Groups["Location"]["Street Address"].StringValue);
                    }
                case BookmarkInsertion.RecipientAddressLine2:
                    if (data.Recipient == null)
                    {
                        return (string.Empty);
                    }
                    else
                    {
                        return (data.Recipient.InformationManager.Groups["Location"]["City"].StringValue + ", " + data.Recipient.InformationManager.Groups["Location"]["State"].StringValue + " " + data.Recipient.InformationManager.Groups["Location"]["Zip Code"].StringValue);
                    }
                case BookmarkInsertion.TodaysDate:
                    // Uses the current culture's short date pattern and shows no time.
                    return (DateTime.Today.ToShortDateString ());
            }

            // Reached for any insertion value not listed above.
            return (string.Empty);
        }
    }
}
