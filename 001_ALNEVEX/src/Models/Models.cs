/*
 * Plain view-side models for menu entries and for list rows of states and offices. The list item
 * classes wrap a core model or a database entity and expose only the text a row shows, reading it
 * from the wrapped object on each access.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace ALNEVEX.Models
{
    public class MenuItem
    {
        public int Level
        {
            get;
            set;
        }

        public String Id
        {
            get;
            set;
        }

        public String Title
        {
            get;
            set;
        }

        public String SubTitle
        {
            get;
            set;
        }

        public Boolean SubTitleVisible
        {
            get;
            set;
        }

        public String Text
        {
            get;
            set;
        }

        public String Icon
        {
            get;
            set;
        }

        public bool ShowDivider
        {
            get;
            set;
        }

        /// <summary>
        /// A factory rather than a built page, so a page is created only when the factory is
        /// invoked.
        /// </summary>
        public Func<Page> CreatePage
        {
            get;
            set;
        }

        public System.Action CustomAction
        {
            get;
            set;
        }

        public MenuItem ()
        {
            // Entries show a divider unless a caller turns it off.
            ShowDivider = true;
        }
    }

    public class StateListItem
    {
        public ALNEVEX.Core.Services.States.Models.State State{ get; private set; }

        public string Id
        {
            get
            {
                // Reads through to the wrapped State, so a null state throws here rather than in
                // the constructor.
                return State.Id;
            }
        }

        public string Name
        {
            get
            {
                return State.Name;
            }
        }

        public StateListItem (ALNEVEX.Core.Services.States.Models.State state)
        {
            State = state;
        }
    }

    public class OfficeListItem
    {
        public Core.Database.Entities.OfficeEntity Office{ get; private set; 
        }

        public string Name
        {
            get
            {
                return Office.LongName;
            }
        }

        public string Address
        {
            get
            {
                // Zip and city first, then street: Zip "12345", City "Town" and Street "Road 1"
                // give "12345 Town, Road 1".
                return String.Format("{0} {1}, {2}", Office.Zip, Office.City, Office.Street);
            }
        }

        public OfficeListItem (Core.Database.Entities.OfficeEntity office)
        {
            Office = office;
        }
    }
}
