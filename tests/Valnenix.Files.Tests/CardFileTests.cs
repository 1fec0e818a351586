/*
 * Builds card files with the statically imported CardFiles helpers (Section makes one section's
 * bytes, Write stores sections and returns a path) and checks what CardFile.Load and GetDataModel
 * give. It covers holder properties and file names for workshop cards and driver keys, section
 * models per generation, and the raw section list. It also covers code-page text and BCD, the
 * activity ring buffer with its change bits, and files that are rejected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valnenix.System;
using Xunit;
using static Valnenix.Files.Tests.CardFiles;

namespace Valnenix.Files.Tests
{
    public class CardFileTests
    {
        /// <summary>
        /// This fixed time supplies the date and time parts of every expected file name.
        /// </summary>
        static readonly DateTime downloadDate = new DateTime(2026, 12, 13, 9, 5, 0);

        [Fact]
        public void WorkshopCardProperties()
        {
            CardFile file = CardFile.Load(Workshop());
            WorkshopCard card = file.WorkshopCard;

            Assert.Equal(Types.WorkshopCard, file.Type);
            Assert.Null(file.DriverKey);
            Assert.Equal("John Paul", card.CardHolderFirstNames.TrimEnd());
            Assert.Equal("Smith", card.CardHolderSurname.TrimEnd());
            Assert.Equal("Werkstatt Nord", card.WorkshopName.TrimEnd());
            Assert.Equal("Hafenstr. 1, Kiel", card.WorkshopAddress.TrimEnd());
            Assert.Equal("DW00000123456701", card.CardNumber.ToString());
            Assert.Equal("2025-02-01 08:00:00", card.CardValidityBegin.ToString());
            Assert.Equal("2030-01-31 23:59:59", card.CardExpiryDate.ToString());
            Assert.Equal("D", card.CardIssuingMemberStateAlpha);
            Assert.Equal("2026-01-02 14:35:00", card.LastActivity.ToString());
            // No identification and no activity sections
            WorkshopCard bare = CardFile.Load(Write(Section("0501", 0, (byte)2, new byte[9]))).WorkshopCard;
            Assert.Equal(TimeReal.MinValue, bare.LastActivity);
            // The empty name and number fields still keep their separators, which gives the run of
            // underscores.
            Assert.Equal("C_20261213_0905___.ddd", bare.GetFilename(downloadDate, 0));
        }

        [Fact]
        public void WorkshopCardFilenames()
        {
            WorkshopCard card = CardFile.Load(Workshop()).WorkshopCard;

            // Each convention orders the fields differently and has its own extension.
            Assert.Equal("C_20261213_0905_J_Smith_DW00000123456701.ddd", card.GetFilename(downloadDate, 0));
            Assert.Equal("D__DW000001234562612130905.c1b", card.GetFilename(downloadDate, 1));
            Assert.Equal("C_DW00000123456701_D_20261213_0905.tgd", card.GetFilename(downloadDate, 2));
            Assert.Equal("John Paul_Smith_20261213_0905.esm", card.GetFilename(downloadDate, 3));
            // A convention past 3 gives null rather than a name.
            Assert.Null(card.GetFilename(downloadDate, 4));
        }

        [Fact]
        public void DriverKeyProperties()
        {
            CardFile file = CardFile.Load(DriverKey());
            DriverKey key = file.DriverKey;

            Assert.Equal(Types.vTachDriverKey, file.Type);
            Assert.Null(file.WorkshopCard);
            Assert.Equal("LIC123", key.DrivingLicenceNumber.TrimEnd());
            Assert.Equal("2024-05-06 00:00:00", key.KeyIssueDate.ToString());
            Assert.Equal("Max", key.CardHolderFirstNames.TrimEnd());
            Assert.Equal("Mustermann", key.CardHolderSurname.TrimEnd());
            Assert.Equal("Spedition Ost", key.CompanyReference.TrimEnd());
            Assert.Equal("2026-03-04 08:00:00", key.LastActivity.ToString());
            // No licence and no activity sections
            DriverKey bare = CardFile.Load(Write(Section("0501", 0, (byte)0xAA, new byte[9]))).DriverKey;
            Assert.Equal(TimeReal.MinValue, bare.LastActivity);
            Assert.Equal("K___20261213_0905.tgd", bare.GetFilename(downloadDate, 2));
        }

        [Fact]
        public void DriverKeyFilenames()
        {
            DriverKey key = CardFile.Load(DriverKey()).DriverKey;

            Assert.Equal("K_20261213_0905_M_Mustermann_LIC123.ddd", key.GetFilename(downloadDate, 0));
            // The licence number is padded with underscores to a fixed width, unlike the card
            // number above.
            Assert.Equal("D__LIC123__________2612130905.k1b", key.GetFilename(downloadDate, 1));
            Assert.Equal("K_LIC123_D_20261213_0905.tgd", key.GetFilename(downloadDate, 2));
            Assert.Equal("Max_Mustermann_20261213_0905.esm", key.GetFilename(downloadDate, 3));
            // As with the workshop card, convention 4 has no name.
            Assert.Null(key.GetFilename(downloadDate, 4));
        }

        static string DriverCard()
        {
            // Surname in ISO/IEC 8859-2 ("Łódź"), first names in code page 0, read as 8859-1 ("Renée")
            byte[] identification = Bytes((byte)0x0D, "10000012345678A1", Name("KBA"),
                new DateTime(2025, 1, 1), new DateTime(2025, 1, 1), new DateTime(2030, 1, 1),
                new byte[] { 2, 0xA3, 0xF3, 0x64, 0xBC }, new string(' ', 31),
                new byte[] { 0, 0x52, 0x65, 0x6E, 0xE9, 0x65 }, new string(' ', 30),
                new byte[] { 0x19, 0x71, 0x02, 0x28 }, "de");
            // There are five sections: 0501 at occurrences 0, 1 and 2, then 0520 and a
            // second-generation 0506.
            return Write(
                Section("0501", 0, (byte)1, new byte[9]),
                Section("0501", 1, new byte[128]),
                Section("0501", 2, (byte)1, new byte[16]),
                Section("0520", 0, identification),
                // an unused slot before the newest place
                Section("0506", 2, (ushort)1, new byte[21], new DateTime(2026, 2, 3, 4, 5, 6), (byte)1, (byte)0x0D, (byte)0, (byte)1, (ushort)0x0203, new byte[11]));
        }

        [Fact]
        public void SectionModels()
        {
            CardFile file = CardFile.Load(DriverCard());

            Assert.Equal(Types.DriverCard, file.Type);
            Assert.IsType<DriverCardApplicationIdentification_G1>(file.GetDataModel("0501", 0));
            Assert.IsType<DriverCardApplicationIdentification_G2>(file.GetDataModel("0501", 2));
            // Occurrence 1 is a signature, and 0505 is absent from this file; both give null.
            Assert.Null(file.GetDataModel("0501", 1));
            Assert.Null(file.GetDataModel("0505", 0));
            Assert.Equal("10000012345678A1", ((DriverCardIdentification)file.GetDataModel("0520", 0)).cardNumber.ToString());
            PlacesRecord_G2 place = ((PlacesRecordCollection_G2)file.GetDataModel("0506", 2)).Newest;
            Assert.Equal("2026-02-03 04:05:06", place.entryTime.ToString());
            Assert.Equal(0x0D, place.dailyWorkPeriodCountry);
            // A byte 1 followed by the ushort 0x0203 reads as the 24-bit value 0x010203.
            Assert.Equal(0x010203u, place.vehicleOdometerValue);
            // The newest-record pointers count unused slots too
            DateTime used = new DateTime(2026, 1, 5);
            // Each section's index is 1, so the first record slot must be skipped: 31 bytes for
            // first-generation vehicles, 48 for second-generation, and 10 for first-generation
            // places, whose index is a single byte.
            file = CardFile.Load(Write(Section("0501", 0, (byte)1, new byte[9]),
                Section("0505", 0, (ushort)1, new byte[31], new byte[6], used, new byte[21]),
                Section("0505", 2, (ushort)1, new byte[48], new byte[6], used, new byte[38]),
                Section("0506", 0, (byte)1, new byte[10], used, new byte[6])));
            Assert.Equal("2026-01-05 00:00:00", ((VehiclesUsedRecordCollection_G1)file.GetDataModel("0505", 0)).Newest.vehicleFirstUse.ToString());
            Assert.Equal("2026-01-05 00:00:00", ((VehiclesUsedRecordCollection_G2)file.GetDataModel("0505", 2)).Newest.vehicleFirstUse.ToString());
            Assert.Equal("2026-01-05 00:00:00", ((PlacesRecordCollection_G1)file.GetDataModel("0506", 0)).Newest.entryTime.ToString());
            // A workshop card's 050E is not the driver card's download date
            CardFile workshop = CardFile.Load(Workshop());
            // 050E is driver-only in DataController, so a workshop card gets null.
            Assert.Null(workshop.GetDataModel("050E", 0));
        }

        [Fact]
        public void RawSections()
        {
            FileContents contents = CardFile.Load(DriverCard()).Contents;

            // The count includes the signature section, because Contents keeps every section as
            // read.
            Assert.Equal(5, contents.Count);
            var fileIDs = new List<string>();
            foreach (FileContent content in contents)
                fileIDs.Add(content.fileID);
            Assert.Equal(new[] { "0501", "0501", "0501", "0520", "0506" }, fileIDs);
            // Contents can be indexed by position as well as by ID and occurrence.
            Assert.Equal(1, contents[1].fileOccurrence);
            Assert.Equal(128, contents["0501", 1].fileLength);
            // The content starts at the type byte, which shows that the 5-byte header is stripped.
            Assert.Equal(new byte[] { 1, 0, 0 }, contents["0501", 2].contents.Take(3));
        }

        [Fact]
        public void CodePageNamesAndBcd()
        {
            var identification = (DriverCardIdentification)CardFile.Load(DriverCard()).GetDataModel("0520", 0);

            // Each name is decoded with the code page named by its own first byte.
            Assert.Equal("Łódź", identification.cardHolderSurname.TrimEnd());
            Assert.Equal("Renée", identification.cardHolderFirstNames.TrimEnd());
            // The birth date comes from the four BCD bytes in DriverCard.
            Assert.Equal((1971, 2, 28), (identification.cardHolderBirthDate.year, identification.cardHolderBirthDate.month, identification.cardHolderBirthDate.day));
            Assert.Equal("de", identification.cardHolderPreferredLanguage);
        }

        [Fact]
        public void ActivityRingBufferAndChangeInfo()
        {
            // Oldest record at 30 wraps past the end of the 40-byte ring; the newest follows at 4
            byte[] oldest = DailyRecord(new DateTime(2026, 1, 1), (ushort)(0xF800 | 600));
            // The last change 0x4800 | 120 has s = 0, c = 1, p = 0 and activity 1 at minute 120,
            // which gives driver, Crew (0 << 1 | 1), inserted and Available at 02:00.
            byte[] newest = DailyRecord(new DateTime(2026, 1, 2), (ushort)60, (ushort)(0x4800 | 120));
            byte[] ring = new byte[40];
            Array.Copy(oldest, 0, ring, 30, 10);
            // The oldest record is 14 bytes long: 10 at the end of the ring and 4 at its start.
            Array.Copy(oldest, 10, ring, 0, 4);
            newest.CopyTo(ring, 4);
            // The two ushorts give the ring offsets of the oldest record (30) and the newest (4).
            string path = Write(Section("0501", 0, (byte)1, new byte[9]), Section("0504", 0, (ushort)30, (ushort)4, ring));

            var days = (ActivityDailyRecordCollection)CardFile.Load(path).GetDataModel("0504", 0);

            // Enumeration runs from oldest to newest across the wrap.
            Assert.Equal(new[] { "2026-01-01 00:00:00", "2026-01-02 00:00:00" }, days.Select(d => d.activityRecordDate.ToString()));
            Assert.Equal("2026-01-02 00:00:00", days.Newest.activityRecordDate.ToString());
            Assert.Equal("1234", days.Newest.activityDailyPresenceCounter);
            ActivityChangeInfo change = days.Oldest.ActivityChangeInfos.Single();
            Assert.Equal((Slot.CoDriver, DrivingStatus.Known, CardStatus.NotInserted, Activity.Drive, "2026-01-01 10:00:00"),
                (change.slot, change.drivingStatus, change.cardStatus, change.activity, change.time.ToString()));
            change = days.Newest.ActivityChangeInfos.Last();
            Assert.Equal((Slot.Driver, DrivingStatus.Crew, CardStatus.Inserted, Activity.Available, "2026-01-02 02:00:00"),
                (change.slot, change.drivingStatus, change.cardStatus, change.activity, change.time.ToString()));
        }

        [Fact]
        public void FilesThatAreNotCardFiles()
        {
            // A failed read comes out as ReadFileException, not TachoFileException.
            var missing = Assert.Throws<ReadFileException>(() => CardFile.Load(Path.Combine(Path.GetTempPath(), "no such card.ddd")));
            Assert.Equal("Unable to read card file", missing.Message);

            string text = Path.GetTempFileName();
            // Bytes 3 and 4 ("s ") read as length 0x7320 = 29472, beyond the file's 33 bytes, so
            // the first header fails the bounds check.
            File.WriteAllText(text, "This is a text file, not a card.\n");
            var notCard = Assert.Throws<TachoFileException>(() => CardFile.Load(text));
            Assert.Equal("The specified file is not a tachograph file", notCard.Message);
            // Whole sections, but no 0501 section; a 0501 of a type that Types does not name
            Assert.Throws<TachoFileException>(() => CardFile.Load(Write(Section("0520", 0, new byte[4]))));
            // The type byte here gives an EquipmentType name that Types lacks.
            Assert.Throws<TachoFileException>(() => CardFile.Load(Write(Section("0501", 0, (byte)5, new byte[9]))));

            byte[] section = Section("0501", 0, (byte)1, new byte[9]);
            // The same ID and occurrence twice is rejected while loading.
            Assert.Throws<DuplicateSectionException>(() => CardFile.Load(Write(section, section)));
        }

        [Fact]
        public void SectionTooShortForItsModel()
        {
            // Load succeeds because sections are parsed only when GetDataModel is called.
            CardFile file = CardFile.Load(Write(Section("0501", 0, (byte)1, new byte[9]), Section("0520", 0, new byte[100])));

            var e = Assert.Throws<TachoFileException>(() => file.GetDataModel("0520", 0));
            Assert.Equal("Error parsing Card", e.Message);
            // The parse error is kept as the inner exception.
            Assert.NotNull(e.InnerException);
        }
    }
}
