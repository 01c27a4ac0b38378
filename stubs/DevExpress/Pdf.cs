// Stand-in for the DevExpress.Pdf document processor of the DevExpress suite, written over PDFsharp:
// loads a PDF document from a stream or file, deletes pages and saves the result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    /// <summary>
    /// Wraps a PDFsharp document opened for modification. LoadDocument copies the whole stream into
    /// memory first, so the caller's stream may be closed afterwards. Pages are wrapped anew on
    /// each index and are matched by their inner page. The page collection refuses edits, so pages
    /// are removed only through DeletePage, with a number counted from 1.
    /// </summary>
    public class PdfPage
    {
        internal PdfPage(PdfSharp.Pdf.PdfPage page)
        {
            Page = page;
        }

        internal PdfSharp.Pdf.PdfPage Page { get; }
        public double Width { get { return Page.Width.Point; } }
        public double Height { get { return Page.Height.Point; } }
    }

    /// <summary>The pages of a loaded document, first page at index 0.</summary>
    public class PdfPageCollection : IList<PdfPage>
    {
        readonly PdfSharp.Pdf.PdfDocument document;

        internal PdfPageCollection(PdfSharp.Pdf.PdfDocument document)
        {
            this.document = document;
        }

        public int Count { get { return document == null ? 0 : document.PageCount; } }
        public bool IsReadOnly { get { return true; } }

        public PdfPage this[int index]
        {
            get { return new PdfPage(document.Pages[index]); }
            set { throw new NotSupportedException(); }
        }

        public int IndexOf(PdfPage item)
        {
            for (int i = 0; i < Count; i++)
                if (document.Pages[i] == item.Page)
                    return i;
            return -1;
        }

        public bool Contains(PdfPage item) { return IndexOf(item) >= 0; }
        public void Insert(int index, PdfPage item) { throw new NotSupportedException(); }
        public void RemoveAt(int index) { throw new NotSupportedException(); }
        public void Add(PdfPage item) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public bool Remove(PdfPage item) { throw new NotSupportedException(); }

        public void CopyTo(PdfPage[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++)
                array[arrayIndex + i] = this[i];
        }

        public IEnumerator<PdfPage> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PdfDocument
    {
        internal PdfDocument(PdfSharp.Pdf.PdfDocument document)
        {
            Inner = document;
            Pages = new PdfPageCollection(document);
        }

        internal PdfSharp.Pdf.PdfDocument Inner { get; }
        public PdfPageCollection Pages { get; }
    }

    /// <summary>Loads, edits (page deletion) and saves PDF documents.</summary>
    public class PdfDocumentProcessor : IDisposable
    {
        PdfDocument document;

        public PdfDocument Document { get { return document; } }

        /// <summary>Loads the whole stream, from its beginning.</summary>
        public void LoadDocument(Stream stream)
        {
            byte[] bytes;
            if (stream.CanSeek)
                stream.Position = 0;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                bytes = copy.ToArray();
            }
            document = new PdfDocument(PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify));
        }

        public void LoadDocument(string path)
        {
            using (var fs = File.OpenRead(path))
                LoadDocument(fs);
        }

        public void CreateEmptyDocument()
        {
            document = new PdfDocument(new PdfSharp.Pdf.PdfDocument());
        }

        /// <summary>Deletes a page; pages are numbered from 1.</summary>
        public void DeletePage(int pageNumber)
        {
            document.Inner.Pages.RemoveAt(pageNumber - 1);
        }

        public void SaveDocument(Stream stream)
        {
            document.Inner.Save(stream, false);
        }

        public void SaveDocument(string path)
        {
            using (var fs = File.Create(path))
                SaveDocument(fs);
        }

        public void CloseDocument()
        {
            document = null;
        }

        public void Dispose()
        {
            document = null;
        }
    }
}
