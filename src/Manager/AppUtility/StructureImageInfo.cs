/*
 * Pairs a bitmap with the object type, object id and index it belongs to; the constructor sets all
 * four properties, and each can still be reassigned later.
 */
using System.Drawing;


namespace Manager.AppUtility
{
    /// <summary>
    /// ¹Ç¸ÉÍ¼Ïñ
    /// </summary>
    public class StructureImageInfo
    {
        /// <summary>
        /// Arguments come as type, id, image, index, and the bitmap reference is stored without a
        /// null check.
        /// </summary>
        public StructureImageInfo(StructureObjectDataType type, int objId, Bitmap image, int index)
        {
            this.ObjectId = objId;
            this.ObjectType = type;
            this.Bitmap = image;
            this.IndexId = index;
        }

        /// <summary>
        /// ¶ÔÏóÖ´ÐÐ¿ìÍÆ¿ª¹°¾öÒéºóºò£¬±£´æ¶ÔÏóµÄIDºÅ                    
        /// </summary>
        public int ObjectId { get; set; }
        /// <summary>
        /// Ê÷Ä£Ê½£¬¶ÔÏó·Ö´ü£»ÁÐ±íÄ£Ê½£¬¶ÔÏóÀà±ðÃû³Æ                    
        /// </summary>
        public StructureObjectDataType ObjectType { get; set; }
        /// <summary>
        /// This class never disposes the bitmap it holds.
        /// </summary>
        public Bitmap Bitmap { get; set; }
        public int IndexId { get; set; }
    }
}
