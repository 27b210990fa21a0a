/*
 * Works out, from a page number, a total record count and a page size, the text and HTML fragments
 * of a pager. The pager has first, previous, next, last, and up to three following page numbers.
 * Each link calls the client-side PagingShowPage(n) function, and inactive controls use the "dis"
 * image variants with no link. Four private helpers (FirstRecord, LastRecord, PageCount, LastPage)
 * and two look-ahead flags feed every public property. Page is 1-based, and recPerPage must be
 * positive, because PageCount divides by it.
 */
namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models
{
    public class PagingModel
    {
        private string title;
        private int page;
        private int count;
        private int recPerPage;

        public PagingModel(string title, int page, int count, int recPerPage)
        {
            this.title = title;
            this.page = page;
            this.count = count;
            this.recPerPage = recPerPage;
        }

        public string Title
        {
            // Example: title "Einträge", page 2, count 45 and 10 per page give "Einträge 11..20
            // von 45". With count 0 the range is "0..0".
            get { return string.Format("{0} {1}..{2} von {3}", title, this.FirstRecord, this.LastRecord, count); }
        }

        public int Page
        {
            get { return page; }
        }

        public string FirstImg
        {
            get 
            {
                // Page 1 or an empty result disables First and Prev. Next and Last are disabled
                // instead through LastPage.
                if (count == 0 || page == 1)
                    return "/Images/paging/disfirst.png";
                else
                    return "/Images/paging/first.png";
            }
        }
        
        public string FirstHRef
        {
            get 
            {
                if (count == 0 || page == 1)
                    return "#";
                else
                    return "javascript:PagingShowPage(1)";
            }
        }

        public string FirstTag
        {
            get 
            {
                // When disabled, only the image is emitted, so the control shows but cannot be
                // clicked.
                if (count == 0 || page == 1)
                    return string.Format("<img src=\"{0}\" alt=\"first page\">", this.FirstImg);
                else
                    return string.Format("<a href=\"{0}\"><img src=\"{1}\" alt=\"first page\"></a>", this.FirstHRef, this.FirstImg);
            }
        }

        public string PrevImg
        {
            get
            {
                if (count == 0 || page == 1)
                    return "/Images/paging/disprev.png"; 
                else
                    return "/Images/paging/prev.png";
            }
        }

        public string PrevHRef
        {
            get
            {
                if (count == 0 || page == 1)
                    return "#";
                else
                    return string.Format("javascript:PagingShowPage({0})", page - 1);
            }
        }

        public string PrevTag
        {
            get
            {
                if (count == 0 || page == 1)
                    return string.Format("<img src=\"{0}\" alt=\"previous page\">", this.PrevImg);
                else
                    return string.Format("<a href=\"{0}\"><img src=\"{1}\" alt=\"previous page\"></a>", this.PrevHRef, this.PrevImg);
            }
        }

        public string NextImg
        {
            get
            {
                if (count == 0 || this.LastPage)
                    return "/Images/paging/disnext.png";
                else
                    return "/Images/paging/next.png";
            }
        }

        public string NextHRef
        {
            get
            {
                if (count == 0 || this.LastPage)
                    return "#";
                else
                    return string.Format("javascript:PagingShowPage({0})", page + 1);
            }
        }

        public string NextTag
        {
            get
            {
                if (count == 0 || this.LastPage)
                    return string.Format("<img src=\"{0}\" alt=\"next page\">", this.NextImg);
                else
                    return string.Format("<a href=\"{0}\"><img src=\"{1}\" alt=\"next page\"></a>", this.NextHRef, this.NextImg);
            }
        }
        
        /// <summary>
        /// Returns null on the last page. Otherwise it returns a numeric link to page + 1, for
        /// example "3" on page 2.
        /// </summary>
        public string Next1Tag
        {
            get
            {
                if (count == 0 || this.LastPage)
                    return null;
                else
                    return string.Format("<a href=\"{0}\">{1}</a>", this.NextHRef, this.page + 1);
            }
        }
        public int? Next2Page
        {
            get
            {
                // NoNext2 checks whether page + 1 pages already cover count. For count 45 and 10
                // per page, page 2 gives 30 < 45, so page 4 is shown, and page 4 gives 50 >= 45,
                // so it is hidden.
                if (count == 0 || this.NoNext2)
                    return null;
                else
                    return this.page + 2;
            }
        }
        
        public string Next2HRef
        {
            get
            {
                if (count == 0 || this.NoNext2)
                    return "#";
                else
                    return string.Format("javascript:PagingShowPage({0})", page + 2);
            }
        }

        public string Next2Tag
        {
            get
            {
                if (count == 0 || this.NoNext2)
                    return null;
                else
                    return string.Format("<a href=\"{0}\">{1}</a>", this.Next2HRef, this.Next2Page.Value);
            }
        }
        public int? Next3Page
        {
            get
            {
                // For count 45 and 10 per page, page 2 gives 40 < 45, so page 5 is shown, and page
                // 3 gives 50 >= 45, so it is hidden.
                if (count == 0 || this.NoNext3)
                    return null;
                else
                    return this.page + 3;
            }
        }

        public string Next3HRef
        {
            get
            {
                if (count == 0 || this.NoNext3)
                    return "#";
                else
                    return string.Format("javascript:PagingShowPage({0})", page + 3);
            }
        }

        public string Next3Tag
        {
            get
            {
                if (count == 0 || this.NoNext3)
                    return null;
                else
                    return string.Format("<a href=\"{0}\">{1}</a>", this.Next3HRef, this.Next3Page.Value);
            }
        }

        public string LastImg
        {
            get
            {
                if (count == 0 || this.LastPage)
                    return "/Images/paging/dislast.png";
                else
                    return "/Images/paging/last.png";
            }
        }

        public string LastHRef
        {
            get
            {
                // Jumps to PageCount. For count 45 and 10 per page that is page 5.
                if (count == 0 || this.LastPage)
                    return "#";
                else
                    return string.Format("javascript:PagingShowPage({0})", this.PageCount);
            }
        }
        
        public string LastTag
        {
            get
            {
                if (count == 0 || this.LastPage)
                    return string.Format("<img src=\"{0}\" alt=\"last\">", this.LastImg);
                else
                    return string.Format("<a href=\"{0}\"><img src=\"{1}\" alt=\"last\"></a>", this.LastHRef, this.LastImg);
            }
        }

        private int FirstRecord
        {
            // For page 3 and 10 per page this gives 21.
            get { return (count == 0) ? 0 : (page - 1) * recPerPage + 1; }
        }

        private int LastRecord
        {
            // On the last page the range ends at count and not at a full page. For page 5 of 45
            // records, 5 * 10 = 50, so the result is 45.
            get { return (count == 0) ? 0 : (this.LastPage) ? count : page * recPerPage; }
        }

        private int PageCount
        {
            get 
            { 
                // Integer division, rounded up when records remain. 45 / 10 = 4, and 45 > 40 makes
                // it 5. 40 / 10 = 4 exactly.
                int pagecount = count / recPerPage;
                return (count > (pagecount * recPerPage)) ? pagecount + 1 : pagecount;
            }
        }

        private bool LastPage
        {
            // True once this page reaches or passes the last record. With count 0 it is true for
            // every page.
            get { return (page * recPerPage >= count); }
        }

        private bool NoNext2
        {
            get { return ((page + 1) * recPerPage >= count); }
        }

        private bool NoNext3
        {
            get { return ((page + 2) * recPerPage >= count); }
        }
    }
}
