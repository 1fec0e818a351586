/*
 * Loads the card download file named by the first argument and prints the holder fields of a
 * workshop card or driver key. It then prints file names for conventions 0 to 3 and one line per
 * section giving the model type that GetDataModel builds, or a dash. It returns 0 on success, or
 * prints the message and returns 1 when a TachoFileException is caught.
 */
using System;
using Valnenix.Files;

// Prints what a card download file holds: dotnet run --project examples/CardInfo -- FILE.ddd
class Program
{
    static int Main(string[] args)
    {
        try
        {
            CardFile card = CardFile.Load(args[0]);
            Console.WriteLine("Type: {0}", card.Type);
            // This stays null unless one of the two blocks below sets it, and then the file-name
            // loop prints nothing.
            Func<DateTime, int, string> getFilename = null;
            WorkshopCard workshop = card.WorkshopCard;
            if (workshop != null)
            {
                // TrimEnd is needed because the fixed-width name fields keep their padding when
                // read.
                Console.WriteLine("Holder: {0} {1}", workshop.CardHolderFirstNames.TrimEnd(), workshop.CardHolderSurname.TrimEnd());
                Console.WriteLine("Workshop: {0}, {1}", workshop.WorkshopName.TrimEnd(), workshop.WorkshopAddress.TrimEnd());
                Console.WriteLine("Card number: {0}", workshop.CardNumber);
                Console.WriteLine("Valid: {0} to {1}", workshop.CardValidityBegin, workshop.CardExpiryDate);
                Console.WriteLine("Issuing state: {0}", workshop.CardIssuingMemberStateAlpha);
                Console.WriteLine("Last activity: {0}", workshop.LastActivity);
                // CardFile sets WorkshopCard and DriverKey for different Types values, so at most
                // one of these assignments runs.
                getFilename = workshop.GetFilename;
            }
            DriverKey key = card.DriverKey;
            if (key != null)
            {
                Console.WriteLine("Licence number: {0}", key.DrivingLicenceNumber.TrimEnd());
                Console.WriteLine("Key issued: {0}", key.KeyIssueDate);
                Console.WriteLine("Holder: {0} {1}", key.CardHolderFirstNames.TrimEnd(), key.CardHolderSurname.TrimEnd());
                Console.WriteLine("Company: {0}", key.CompanyReference.TrimEnd());
                Console.WriteLine("Last activity: {0}", key.LastActivity);
                getFilename = key.GetFilename;
            }
            // Conventions run 0 to 3 because the tests show convention 4 returns null, and each
            // call reads the clock again.
            for (int convention = 0; getFilename != null && convention < 4; convention++)
                Console.WriteLine("File name {0}: {1}", convention, getFilename(DateTime.UtcNow, convention));

            Console.WriteLine("Sections:");
            foreach (FileContent content in card.Contents)
            {
                // This returns null for signature occurrences and unknown IDs. A section too short
                // for its model throws here, and the catch below then ends the listing partway.
                DataModel model = card.GetDataModel(content.fileID, content.fileOccurrence);
                // {2,6} right-aligns the length in six characters.
                Console.WriteLine("{0} {1} {2,6} {3}", content.fileID, content.fileOccurrence, content.fileLength,
                    model == null ? "-" : model.GetType().Name);
            }
            return 0;
        }
        catch (TachoFileException e)
        {
            Console.WriteLine(e.Message);
            return 1;
        }
    }
}
