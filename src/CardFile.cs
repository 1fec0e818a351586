using System;
using System.IO;
using Valnenix.Files.Properties;
using Valnenix.System;

namespace Valnenix.Files
{
    /// <summary>
    /// A card download file (.ddd), read into its sections
    /// </summary>
    public class CardFile
    {
        private readonly DataController dataController;

        public Types Type { get; private set; }

        /// <summary>
        /// Every section as read, signatures included
        /// </summary>
        public FileContents Contents { get; private set; }

        /// <summary>
        /// Set when Type is vTachDriverKey, else null
        /// </summary>
        public DriverKey DriverKey { get; private set; }

        /// <summary>
        /// Set when Type is WorkshopCard, else null
        /// </summary>
        public WorkshopCard WorkshopCard { get; private set; }

        private CardFile(Types type, FileContents contents)
        {
            Type = type;
            Contents = contents;
            dataController = new DataController(type, contents);
            if (type == Types.vTachDriverKey)
                DriverKey = new DriverKey(contents);
            if (type == Types.WorkshopCard)
                WorkshopCard = new WorkshopCard(contents);
        }

        /// <summary>
        /// Reads a card file: a run of sections of FID (2 bytes), appendix (1) and value length (2).
        /// </summary>
        /// <exception cref="ReadFileException">The file cannot be read</exception>
        /// <exception cref="TachoFileException">The file is not a card file</exception>
        public static CardFile Load(string fileName)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(fileName);
            }
            catch (Exception e)
            {
                throw new ReadFileException(Resources.CardReadFileException, e);
            }

            var contents = new FileContents();
            for (int offset = 0; offset < data.Length; )
            {
                if (offset + 5 > data.Length || offset + 5 + ByteArray.ToUInt16(data, offset + 3) > data.Length)
                    throw new TachoFileException(Resources.NotTachographFileException);
                var content = new FileContent(ByteArray.ToHexString(data, offset, 2), data[offset + 2], ByteArray.ToUInt16(data, offset + 3));
                content.contents = ByteArray.Subbyte(data, offset + 5, content.fileLength);
                contents.Add(content);
                offset += 5 + content.fileLength;
            }

            // The card type is the first byte of the application identification
            FileContent identification = contents["0501", 0] ?? contents["0501", 2];
            if (identification == null || identification.contents.Length == 0)
                throw new TachoFileException(Resources.NotTachographFileException);
            // EquipmentType and Types number the cards differently: convert by name
            string name = ((EquipmentType)identification.contents[0]).ToString();
            if (!Enum.IsDefined(typeof(Types), name))
                throw new TachoFileException(Resources.NotTachographFileException);
            return new CardFile((Types)Enum.Parse(typeof(Types), name), contents);
        }

        /// <summary>
        /// The data model of any section, by the card's type
        /// </summary>
        /// <returns>null if there is no such <see cref="DataModel"/></returns>
        public DataModel GetDataModel(string fileID, int fileOccurrence)
        {
            return dataController.GetDataModel(fileID, fileOccurrence);
        }
    }
}
