/*
 * Bundles an id, a caption, a custom caption and a picture passed in together; every property
 * stays settable after construction.
 */
using System.Drawing;
using System;

namespace Manager.Helpers
{
    public class DefaultNameClass
    {
        public DefaultNameClass(int id, string caption, string customCaption, Bitmap bitmap)
        {
            this.Id = id;
            this.Caption = caption;
            this.CustomCaption = customCaption;
            this.Picture = bitmap;
        }


        public Int32 Id { get; set; }


        public String Caption { get; set; }


        public String CustomCaption { get; set; }

        public Bitmap Picture { get; set; }
    }
}
