/*
 * Builds a catalogue on first use, shared by the whole process, that maps each structure object
 * kind and a small state number (0, 1 or 2) to a button bitmap from the resource set, and answers
 * lookups against it. The first read of ImageList fills the shared list once, in a fixed order
 * that also hands out a running counter, and every lookup below reads through that property rather
 * than the field. The two GetImage overloads pick an H_ST bitmap from a runtime Type's simple
 * name, one of them driven by a status value. Both fall back to a NoContent bitmap when nothing
 * matches or a lookup fails. GetImageId turns a kind and state into the matching entry's IndexId,
 * or -1. Exceptions in any lookup are logged through MLogger and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using InterLayer.Common.Statuses;
using Manager.Util;
using ResourceDealer.Resources;

namespace Manager.AppUtility
{
    /// <summary>
    /// Static, so the list and its contents are shared by every caller for the life of the process.
    /// Nothing in this class clears the list, so entries stay once they are added.
    /// </summary>
    public static class StructureImageHelper
    {
        /// <summary>
        /// Backing store, filled only by InitializeImageList. readonly fixes the reference, not the
        /// contents. Reading the field directly before ImageList has been touched gives an empty
        /// list, so lookups must go through the property.
        /// </summary>
        static readonly List<StructureImageInfo> imageList = new List<StructureImageInfo>();

        /// <summary>
        /// Accessor used by every lookup in this class. It makes sure the catalogue has been built
        /// before the first search runs.
        /// </summary>
        public static List<StructureImageInfo> ImageList
        {
            get
            {
                // Emptiness is the only "not yet built" marker. Nothing else in this class adds to
                // or removes from the list, so the build runs on the first read and the same list
                // instance is returned from then on.
                if (imageList.Count == 0)
                {
                    InitializeImageList();
                }

                return imageList;
            }
        }

        /// <summary>
        /// Adds 42 kinds, each as three entries in the order 0, 1, 2, paired with the Normal,
        /// WarnState and Disable bitmaps: 126 entries in all. Order matters because the lookups use
        /// FirstOrDefault, so a search by kind alone returns that kind's first-added state 0 entry.
        /// </summary>
        private static void InitializeImageList()
        {
            // Incremented after each use, so entries receive 0 to 125 in insertion order. Kind k,
            // counting from 0 in the order below, gets 3k, 3k+1 and 3k+2. Example: R2_4 is the
            // fourth kind (k = 3), so its Normal, WarnState and Disable entries get 9, 10 and 11.
            int minimapId = 0;

            // H_ST is added first and takes counter values 0, 1 and 2. Inserting, removing or
            // moving any group shifts the numbers of every group after it.
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_ST, 0, Resources.H_ST_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_ST, 1, Resources.H_ST_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_ST, 2, Resources.H_ST_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_2, 0, Resources.U_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_2, 1, Resources.U_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_2, 2, Resources.U_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_UP, 0, Resources.U_UP_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_UP, 1, Resources.U_UP_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_UP, 2, Resources.U_UP_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2_4, 0, Resources.R2_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2_4, 1, Resources.R2_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2_4, 2, Resources.R2_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2_7, 0, Resources.R2_7_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2_7, 1, Resources.R2_7_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2_7, 2, Resources.R2_7_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2P2_4, 0, Resources.R2P2_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2P2_4, 1, Resources.R2P2_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2P2_4, 2, Resources.R2P2_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2P2_7, 0, Resources.R2P2_7_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2P2_7, 1, Resources.R2P2_7_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R2P2_7, 2, Resources.R2P2_7_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.P2_4, 0, Resources.P2_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.P2_4, 1, Resources.P2_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.P2_4, 2, Resources.P2_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.P2_7, 0, Resources.P2_7_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.P2_7, 1, Resources.P2_7_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.P2_7, 2, Resources.P2_7_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_2, 0, Resources.S_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_2, 1, Resources.S_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_2, 2, Resources.S_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_4, 0, Resources.S_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_4, 1, Resources.S_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_4, 2, Resources.S_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_7, 0, Resources.S_7_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_7, 1, Resources.S_7_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.S_7, 2, Resources.S_7_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_2, 0, Resources.V_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_2, 1, Resources.V_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_2, 2, Resources.V_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_4, 0, Resources.V_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_4, 1, Resources.V_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_4, 2, Resources.V_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_7, 0, Resources.V_7_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_7, 1, Resources.V_7_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_7, 2, Resources.V_7_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.R_2, 0, Resources.R_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R_2, 1, Resources.R_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.R_2, 2, Resources.R_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_3, 0, Resources.U_3_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_3, 1, Resources.U_3_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_3, 2, Resources.U_3_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_3S, 0, Resources.U_3S_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_3S, 1, Resources.U_3S_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_3S, 2, Resources.U_3S_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_4, 0, Resources.U_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_4, 1, Resources.U_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_4, 2, Resources.U_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_5, 0, Resources.U_5_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_5, 1, Resources.U_5_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.U_5, 2, Resources.U_5_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_5, 0, Resources.V_5_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_5, 1, Resources.V_5_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.V_5, 2, Resources.V_5_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_3, 0, Resources.H_S_3_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_3, 1, Resources.H_S_3_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_3, 2, Resources.H_S_3_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_4, 0, Resources.H_S_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_4, 1, Resources.H_S_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_4, 2, Resources.H_S_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_R_2, 0, Resources.H_S_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_R_2, 1, Resources.H_S_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_R_2, 2, Resources.H_S_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_V_2, 0, Resources.H_V_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_V_2, 1, Resources.H_V_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_V_2, 2, Resources.H_V_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_V_4, 0, Resources.H_S_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_V_4, 1, Resources.H_S_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_V_4, 2, Resources.H_S_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_3, 0, Resources.H_L_3_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_3, 1, Resources.H_L_3_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_3, 2, Resources.H_L_3_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_4, 0, Resources.H_L_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_4, 1, Resources.H_L_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_4, 2, Resources.H_L_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_2, 0, Resources.H_L_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_2, 1, Resources.H_L_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_L_2, 2, Resources.H_L_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_3, 0, Resources.H_D_3_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_3, 1, Resources.H_D_3_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_3, 2, Resources.H_D_3_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_4, 0, Resources.H_D_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_4, 1, Resources.H_D_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_4, 2, Resources.H_D_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_2, 0, Resources.H_D_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_2, 1, Resources.H_D_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_D_2, 2, Resources.H_D_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_F_0, 0, Resources.H_F_0_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_F_0, 1, Resources.H_F_0_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_F_0, 2, Resources.H_F_0_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_3, 0, Resources.H_U_3_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_3, 1, Resources.H_U_3_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_3, 2, Resources.H_U_3_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_4, 0, Resources.H_U_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_4, 1, Resources.H_U_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_4, 2, Resources.H_U_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_2, 0, Resources.H_U_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_2, 1, Resources.H_U_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_2, 2, Resources.H_U_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_2, 0, Resources.H_S_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_2, 1, Resources.H_S_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_S_2, 2, Resources.H_S_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_UP, 0, Resources.H_U_UP_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_UP, 1, Resources.H_U_UP_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.H_U_UP, 2, Resources.H_U_UP_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_4, 0, Resources.G_4_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_4, 1, Resources.G_4_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_4, 2, Resources.G_4_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_2, 0, Resources.G_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_2, 1, Resources.G_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_2, 2, Resources.G_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.F_2, 0, Resources.F_2_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.F_2, 1, Resources.F_2_BTN_WarnState, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.F_2, 2, Resources.F_2_BTN_Disable, minimapId++));

            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_3, 0, Resources.G_3_BTN_Normal, minimapId++));
            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_3, 1, Resources.G_3_BTN_WarnState, minimapId++));
            // G_3 is the last kind, so its entries get 123, 124 and 125, the highest values the
            // counter reaches.
            imageList.Add(new StructureImageInfo(StructureObjectDataType.G_3, 2, Resources.G_3_BTN_Disable, minimapId++));
        }

        /// <summary>
        /// Matches on Type.Name, the simple name without namespace, so any class named HST2, HST3
        /// or HST4 qualifies, whatever its namespace. objectId is used only for HST3 and ignored
        /// for HST2 and HST4. Any other name, an HST3 id outside 0 to 2, or a caught exception
        /// returns Resources.NoContent_BTN_3.
        /// </summary>
        public static Bitmap GetImage(Type type, int objectId)
        {
            try
            {
                StructureImageInfo imageInfo = null;
                // A null type throws here. The catch logs the message and the method returns the
                // fallback bitmap.
                string typeName = type.Name;

                if (typeName == "HST2")
                {
                    // There is no id filter, so FirstOrDefault yields the first H_ST entry added.
                    // That is the id 0 entry carrying H_ST_BTN_Normal, whatever objectId is
                    // passed.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == StructureObjectDataType.H_ST);
                    if (imageInfo != null) return imageInfo.Bitmap;
                }
                else if (typeName == "HST3")
                {
                    // Exact match on the state id. objectId 2 gives the entry built with
                    // H_ST_BTN_Disable, while 3 or -1 find nothing and fall through to the
                    // fallback.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == StructureObjectDataType.H_ST && c.ObjectId == objectId);
                    if (imageInfo != null) return imageInfo.Bitmap;
                }
                else if (typeName == "HST4")
                {
                    // Same lookup as the HST2 branch, so HST4 also always gets the state 0 H_ST
                    // bitmap.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == StructureObjectDataType.H_ST);
                    if (imageInfo != null) return imageInfo.Bitmap;
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace. The exception goes no further,
                // so callers still receive a bitmap.
                MLogger.WriteError(ex.Message);
            }

            // Reached for an unrecognised type name, an unmatched id, or a caught exception.
            return Resources.NoContent_BTN_3;
        }

        /// <summary>
        /// Uses the same name dispatch as the overload above. Here HST2 and HST4 choose their state
        /// from status instead of always returning the state 0 image. HST3 still matches on
        /// objectId and ignores status.
        /// </summary>
        public static Bitmap GetImage(Type type, int objectId, GenStatus status)
        {
            try
            {
                StructureImageInfo imageInfo = null;
                string typeName = type.Name;

                if (typeName == "HST2")
                {
                    // status is cast to its underlying integer and compared with the entry ids 0,
                    // 1 and 2. A status whose value is 1 selects the entry built with
                    // H_ST_BTN_WarnState. Any value outside 0 to 2 finds nothing and yields the
                    // fallback bitmap.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == StructureObjectDataType.H_ST && c.ObjectId == (int)status);
                    if (imageInfo != null) return imageInfo.Bitmap;
                }
                else if (typeName == "HST3")
                {
                    // Same as HST3 in the other overload; status plays no part in this branch.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == StructureObjectDataType.H_ST && c.ObjectId == objectId);
                    if (imageInfo != null) return imageInfo.Bitmap;
                }
                else if (typeName == "HST4")
                {
                    // Same status-driven lookup as the HST2 branch, so HST2 and HST4 always agree
                    // for a given status.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == StructureObjectDataType.H_ST && c.ObjectId == (int)status);
                    if (imageInfo != null) return imageInfo.Bitmap;
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, only the message is logged and the exception is not
                // rethrown.
                MLogger.WriteError(ex.Message);
            }

            // Reached for an unrecognised type name, an id or status value with no entry, or a
            // caught exception.
            return Resources.NoContent_BTN_3;
        }

        /// <summary>
        /// Maps a kind and state id to the IndexId of the matching catalogue entry. Unlike
        /// GetImage, it works for every kind, not just H_ST. Returns -1 when nothing matches or an
        /// exception is caught.
        /// </summary>
        public static int GetImageId(StructureObjectDataType type, int objectId)
        {
            try
            {
                StructureImageInfo imageInfo = null;

                // H_ST is the one kind whose state is ignored here.
                if (type == StructureObjectDataType.H_ST)
                {
                    // The first H_ST entry is the state 0 one, so every H_ST request gets that
                    // entry's IndexId, whether objectId is 0, 1, 2 or anything else. If the list
                    // held no H_ST entry, the null check would let the exact-match search below
                    // run instead.
                    imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == type);
                    if (imageInfo != null) return imageInfo.IndexId;
                }
                
                // All other kinds need both kind and state to match. Example: U_2 with objectId 2
                // finds the sixth entry added, the one given counter value 5. objectId 3 matches
                // no entry for any kind and leads to -1.
                imageInfo = ImageList.FirstOrDefault(c => c.ObjectType == type && c.ObjectId == objectId);
                if (imageInfo != null) return imageInfo.IndexId;

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and execution falls through to the -1
                // return.
                MLogger.WriteError(ex.Message);
            }

            // The same -1 comes back for "no such entry" and for a caught exception, so callers
            // can't tell the two apart from the result.
            return -1;
        }
    }
}
