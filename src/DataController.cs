/*
 * Maps a section's file ID and occurrence to a DataModel subclass, choosing by generation
 * (occurrence 2 against 0) and by whether the card is a driver card or driver key. It keeps the
 * card type and contents it was built with, and CardFile creates one per loaded file and forwards
 * GetDataModel to it. Each call parses the section's bytes afresh, so repeated calls build new
 * objects. Any exception from a model constructor leaves wrapped in a TachoFileException.
 */
using System;
using Valnenix.Files.Properties;

namespace Valnenix.Files
{
    /// <summary>
    /// Builds the data model of a section of a card's contents.
    /// </summary>
    public class DataController
    {
        private readonly Types type;
        private readonly FileContents contents;

        public DataController(Types type, FileContents contents)
        {
            this.type = type;
            this.contents = contents;
        }

        /// <summary>
        /// Occurrence 0 is first-generation data, 2 second-generation data.
        /// </summary>
        /// <returns>null for a signature, a missing section or a section this card type has not</returns>
        public DataModel GetDataModel(string fileID, int fileOccurrence)
        {
            // Occurrences 1 and 3 are rejected before any lookup, so a 128-byte signature at
            // occurrence 1 gives null. Checking Contains first keeps the indexer below from seeing
            // a missing section.
            if ((fileOccurrence != 0 && fileOccurrence != 2) || !contents.Contains(fileID, fileOccurrence))
                return null;
            byte[] data = contents[fileID, fileOccurrence].contents;
            bool g2 = fileOccurrence == 2;
            // A driver key counts as a driver here, so it gets the driver-only sections 0501,
            // 0525, 050E and 0521.
            bool driver = type == Types.DriverCard || type == Types.vTachDriverKey;
            try
            {
                switch (fileID)
                {
                    // The ICC and chip identification have a model only for occurrence 0.
                    case "0002": return g2 ? null : new CardIccIdentification(data);
                    case "0005": return g2 ? null : new CardChipIdentification(data);
                    case "0501":
                        if (!driver)
                            return null;
                        return g2 ? new DriverCardApplicationIdentification_G2(data) : new DriverCardApplicationIdentification_G1(data);
                    // 0525 has a model only for the second-generation data of a driver card or
                    // key.
                    case "0525": return driver && g2 ? new DriverCardApplicationIdentification_G2v2(data) : null;
                    // Events, faults and daily activity use one model for both generations, unlike
                    // 0505 and 0506 below.
                    case "0502": return new EventRecordCollection(data);
                    case "0503": return new FaultRecordCollection(data);
                    case "0504": return new ActivityDailyRecordCollection(data);
                    case "0505": return g2 ? new VehiclesUsedRecordCollection_G2(data) : new VehiclesUsedRecordCollection_G1(data);
                    case "0506": return g2 ? new PlacesRecordCollection_G2(data) : new PlacesRecordCollection_G1(data);
                    // A workshop card's 050E gives null, as the tests check.
                    case "050E": return driver ? new DriverCardDownload(data) : null;
                    case "0520":
                        // The 0520 layout depends on the card type, so any type not listed has no
                        // model.
                        switch (type)
                        {
                            case Types.DriverCard: return new DriverCardIdentification(data);
                            case Types.WorkshopCard: return new WorkshopCardIdentification(data);
                            case Types.vTachDriverKey: return new DriverKeyIdentification(data);
                            default: return null;
                        }
                    case "0521": return driver ? new DrivingLicenceInfo(data) : null;
                    default: return null;
                }
            }
            catch (Exception e)
            {
                // A section too short for its model
                throw new TachoFileException(Resources.CardParseException, e);
            }
        }
    }
}
