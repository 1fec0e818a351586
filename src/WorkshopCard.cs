/*
 * Exposes the identification fields and last activity time of a workshop card read from downloaded
 * file contents. A DataController built for the workshop card type turns the contents into data
 * models looked up by file ID and occurrence. Two private properties fetch and cache the
 * identification and daily activity models on first use, and each public property reads from them,
 * returning a fixed fallback when the model is absent. GetFilename combines these values with a
 * download time into one of four file name patterns.
 */
using System;
using System.Collections.Generic;
using Valnenix.System;

namespace Valnenix.Files
{
    /// <summary>
    /// A Workshop Card
    /// </summary>
    public class WorkshopCard
    {
        /// <summary>
        /// Created once in the constructor and used for every model lookup made through
        /// GetDataModel.
        /// </summary>
        private readonly DataController dataController;
        /// <summary>
        /// Filled lazily by the matching private properties below; null means the model has not
        /// been found yet.
        /// </summary>
        private ActivityDailyRecordCollection activityDailyRecords;
        private WorkshopCardIdentification workshopCardIdentification;

        internal WorkshopCard(FileContents contents)
        {
            dataController = new DataController(Types.WorkshopCard, contents);
        }

        private ActivityDailyRecordCollection ActivityDailyRecords
        {
            get
            {
                // Tries occurrence 2 of "0504" first and falls back to occurrence 0 when that
                // lookup returns null or a model of another type, since as yields null in both
                // cases. Only a found collection is cached, so when neither occurrence exists both
                // lookups run again on every access.
                if (activityDailyRecords == null)
                    activityDailyRecords = GetDataModel("0504", 2) as ActivityDailyRecordCollection
                    ?? GetDataModel("0504", 0) as ActivityDailyRecordCollection;
                return activityDailyRecords;
            }
        }

        private WorkshopCardIdentification WorkshopCardIdentification
        {
            get
            {
                // Same two-step lookup and caching as ActivityDailyRecords, here for "0520" and
                // the identification model.
                if (workshopCardIdentification == null)
                    workshopCardIdentification = GetDataModel("0520", 2) as WorkshopCardIdentification
                    ?? GetDataModel("0520", 0) as WorkshopCardIdentification;
                return workshopCardIdentification;
            }
        }

        /// <summary>
        /// Card Number
        /// </summary>
        public CardNumber CardNumber
        {
            get
            {
                // Each public accessor returns a fixed value when the identification model is
                // missing: the default CardNumber here, MinValue for validity begin, MaxValue for
                // expiry, and null for the text fields.
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.cardNumber;
                return default(CardNumber);
            }
        }

        /// <summary>
        /// Card start of validity date and time 
        /// </summary>
        public TimeReal CardValidityBegin
        {
            get
            {
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.cardValidityBegin;
                return TimeReal.MinValue;
            }
        }

        /// <summary>
        /// Card expiry date
        /// </summary>
        public TimeReal CardExpiryDate
        {
            get
            {
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.cardExpiryDate;
                return TimeReal.MaxValue;
            }
        }

        /// <summary>
        /// Workshop card holder first names
        /// </summary>
        public string CardHolderFirstNames
        {
            get
            {
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.cardHolderFirstNames;
                return null;
            }
        }

        /// <summary>
        /// Workshop card holder surname
        /// </summary>
        public string CardHolderSurname
        {
            get
            {
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.cardHolderSurname;
                return null;
            }
        }

        /// <summary>
        /// Name of the responsible workshop
        /// </summary>
        public string WorkshopName
        {
            get
            {
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.workshopName;
                return null;
            }
        }

        /// <summary>
        /// Address of the responsible workshop
        /// </summary>
        public string WorkshopAddress
        {
            get
            {
                if (WorkshopCardIdentification != null)
                    return WorkshopCardIdentification.workshopAddress;
                return null;
            }
        }

        /// <summary>
        /// The alpha code for the card issuing member state
        /// </summary>
        public string CardIssuingMemberStateAlpha
        {
            // Passes 0 as the member state when the identification model is missing.
            get { return NationAlpha.GetNationAlpha(WorkshopCardIdentification?.cardIssuingMemberState ?? 0); }
        }

        /// <summary>
        /// Gets the date and time of the last known card activity
        /// </summary>
        public TimeReal LastActivity
        {
            get
            {
                // Only the newest daily record is examined; a missing collection or no newest
                // record gives MinValue.
                ActivityDailyRecord adr = ActivityDailyRecords?.Newest;
                if (adr == null)
                    return TimeReal.MinValue;
                if (adr.ActivityChangeInfos.Count == 0)
                    return adr.activityRecordDate;

                // Starts from the record date and keeps the latest change time found; with changes
                // at 00:00, 08:15 and 17:40 the result is 17:40, and if every change is earlier
                // than the record date, the record date is returned.
                TimeReal date = adr.activityRecordDate;
                foreach (ActivityChangeInfo aci in adr.ActivityChangeInfos)
                    if (aci.time > date)
                        date = aci.time;
                return date;
            }
        }

        /// <summary>
        /// Finds the <see cref="DataModel"/> corresponding to the given FID
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="fileOccurrence"></param>
        /// <returns>null if there is no such <see cref="DataModel"/></returns>
        public DataModel GetDataModel(string fileID, int fileOccurrence)
        {
            // Returns whatever the controller gives for this ID and occurrence; the private
            // properties above rely on a null or differently typed result to move on to their
            // fallback lookup.
            return dataController.GetDataModel(fileID, fileOccurrence);
        }

        /// <summary>
        /// Get a filename to use for a file downloaded at <paramref name="downloadDate"/> using <paramref name="namingConvention"/>
        /// </summary>
        /// <param name="downloadDate"></param>
        /// <param name="namingConvention">0-3</param>
        /// <returns>The filename</returns>
        public string GetFilename(DateTime downloadDate, int namingConvention)
        {
            // Segments are joined with a separator chosen by the convention; string.Join writes
            // null segments, such as a missing surname, as empty text.
            List<string> segs = new List<string>(); // filename segments
            switch (namingConvention)
            {
                case 0:
                    // Convention 0 gives C_yyyyMMdd_HHmm_initial_surname_cardnumber.ddd; an empty
                    // first name leaves an empty initial segment, so two underscores appear next
                    // to each other.
                    segs.Add("C");
                    segs.Add(downloadDate.ToString("yyyyMMdd"));
                    segs.Add(downloadDate.ToString("HHmm"));
                    segs.Add(string.IsNullOrEmpty(CardHolderFirstNames) ? "" : CardHolderFirstNames.Substring(0, 1));
                    segs.Add(CardHolderSurname?.TrimEnd());
                    segs.Add(CardNumber.ToString());
                    return string.Join("_", segs.ToArray()) + ".ddd";
                case 1:
                    // Convention 1 uses no separator: the nation alpha is right-padded with
                    // underscores to three characters, so a two-letter code AB becomes AB_,
                    // followed by the owner identification and a ten-digit yyMMddHHmm stamp.
                    segs.Add(NationAlpha.GetNationAlpha(WorkshopCardIdentification?.cardIssuingMemberState ?? 0).PadRight(3, '_'));
                    segs.Add(CardNumber.ownerIdentification);
                    segs.Add(downloadDate.ToString("yyMMddHHmm"));
                    return string.Join("", segs.ToArray()) + ".c1b";
                case 2:
                    // Convention 2 gives C_cardnumber_nation_yyyyMMdd_HHmm.tgd, with the nation
                    // code left unpadded.
                    segs.Add("C");
                    segs.Add(CardNumber.ToString());
                    segs.Add(NationAlpha.GetNationAlpha(WorkshopCardIdentification?.cardIssuingMemberState ?? 0));
                    segs.Add(downloadDate.ToString("yyyyMMdd"));
                    segs.Add(downloadDate.ToString("HHmm"));
                    return string.Join("_", segs.ToArray()) + ".tgd";
                case 3:
                    // Convention 3 uses the full trimmed first names and surname rather than an
                    // initial, followed by the date and time.
                    segs.Add(CardHolderFirstNames?.TrimEnd());
                    segs.Add(CardHolderSurname?.TrimEnd());
                    segs.Add(downloadDate.ToString("yyyyMMdd"));
                    segs.Add(downloadDate.ToString("HHmm"));
                    return string.Join("_", segs.ToArray()) + ".esm";
                // Any convention outside 0 to 3 yields null rather than an exception.
                default:
                    return null;
            }
        }
    }
}
