/*
 * Holds one book's display data: its id, config, slot and the UI objects for the book and its
 * character. Setting BookStatus to a new value also selects the matching page of the book's tag
 * controller.
 */
using Debug = UnityEngine.Debug;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using FairyGUI;

namespace Mirenor.TalnoDex
{
    public class BookShowInfo
    {
        public int bookid;
        public BookSD bookCfg;
        public int slot;
        public GObject book;
        public GObject character;
        public CharacterGyroEffect characterGyroEff;
        public Vector2 characterOriPos;

        private BookStatus _bookStatus;

        public BookStatus BookStatus
        {
            set
            {
                if (_bookStatus == value)
                {
                    return;
                }
                _bookStatus = value;
                int status = (int)_bookStatus;
                // NewOwned uses the same tag page as status value 0.
                if(_bookStatus == BookStatus.NewOwned)
                {
                    status = 0;
                }
                book.asCom.GetChild("tag").asCom.GetController("controller").selectedIndex = status;
            }
            get
            {
                return _bookStatus;
            }
        }

    }

}
