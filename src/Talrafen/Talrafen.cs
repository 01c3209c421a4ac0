/*
 * Defines two separate pieces: a job record node with left and right links, and a menu system that
 * builds a graph of menu entries once and then walks it with three button methods. The
 * genericMenuSystem constructor fills a main list and ten further lists through menuList.insert,
 * then wires them with subList links. Each of the nine section entries points to the first entry
 * of its sublist, and each sublist's RETURN entry points back to that section entry. The only
 * navigation state is currentMentItem. It starts on the first main entry, and after construction
 * it changes only in UpButtonPress, DownButtonPress and EnterButtonPress, which follow next, prev
 * and subList.
 */
using System;

#region ReadMessages
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
#endregion


/// <summary>
/// Record for one job. left and right start null and are never set by this class, so any tree built
/// from these nodes is linked by outside code.
/// </summary>
public class jobTreeNode
{
    public jobTreeNode left;
    public jobTreeNode right;
    public Int32 jobNumber;
    public uint sequenceJobNumber;
    public Int32 startPage;
    public Int32 endPage;
    public string[] serialNumbers;       //6 serialnumbers
    public Int32 coilSetting;            // this is the coil setting
    public DateTime startTime;
    public DateTime endTime;
    /// <summary>
    /// Starts at 0 in the constructor, and no constructor parameter sets it.
    /// </summary>
    public Double fileSize;

    /// <summary>
    /// The constructor sets all three flags to true, so a new node reports readable and successful
    /// until other code clears a flag.
    /// </summary>
    public bool isReadable;
    public bool jobDetailsStatusOk;
    public bool jobDownloadOk;

    /// <summary>
    /// sequenceJobNumber is the only uint and comes first. jobNumber, startPage and endPage are
    /// three Int32 values in a row, so swapping two of them at a call site still compiles.
    /// </summary>
    public jobTreeNode(uint sequenceJobNumber, Int32 jobNumber, Int32 startPage, Int32 endPage, DateTime startTime, DateTime endTime, string[] serialNumbers, Int32 coilSetting)
    {
        this.jobNumber = jobNumber;
        this.startPage = startPage;
        this.endPage = endPage;
        this.startTime = startTime;
        this.endTime = endTime;
        this.fileSize = 0;
        // Keeps the caller's array itself, not a copy, so later changes to that array show up in
        // this node.
        this.serialNumbers = serialNumbers;
        this.sequenceJobNumber = sequenceJobNumber;
        this.coilSetting = coilSetting;

        isReadable = true;
        jobDetailsStatusOk = true;
        jobDownloadOk = true;
        left = null;
        right = null;
    }
}

namespace Talrafen
{
    /// <summary>
    /// Owns the menu graph and the cursor into it. Reading the cursor through CurrentMentItem is
    /// the only view other code gets of the navigation state.
    /// </summary>
    public class genericMenuSystem
    {
        #region Menu related variables

        /// <summary>
        /// Public and created in the constructor. None of the navigation methods here read or
        /// change it.
        /// </summary>
        public SAUSettings deviceSettings;

        /// <summary>
        /// Top-level list. Its head is where navigation starts, and it holds nine section entries
        /// followed by a final RETURN.
        /// </summary>
        private menuList systemSetupMainMenu;
        private menuList SystemSetupSubMenu;
        private menuList MasterConfigSubMenu;
        private menuList SlaveConfigSubMenu;
        private menuList DisplayConfigSubMenu;
        private menuList DeviceInfoSubMenu;
        private menuList ContactInfoSubMenu;
        private menuList AlarmInfoSubMenu;
        private menuList FilterConfigSubMenu;
        private menuList ToolsSetupSubMenu;
        /// <summary>
        /// Third-level list, reached only from the first System Setup entry, holding the ON and OFF
        /// choices.
        /// </summary>
        private menuList fourToTwentyModule1;

        #region Menu access functions

        /// <summary>
        /// Single cursor into the graph. Only the constructor and the three button methods assign
        /// it.
        /// </summary>
        private menuItemNode currentMentItem;

        public menuItemNode CurrentMentItem
        {
            get { return currentMentItem; }
        }
        #endregion
        #endregion

        /// <summary>
        /// The order of statements matters. Each group wires its links through head or tail right
        /// after inserting, so those links land on the entries just added; moving a link after a
        /// later insert would attach it to a different entry.
        /// </summary>
        public genericMenuSystem()
        {
            deviceSettings = new SAUSettings(8);
            systemSetupMainMenu = new menuList(2);
            SystemSetupSubMenu = new menuList(2);
            MasterConfigSubMenu = new menuList(2);
            SlaveConfigSubMenu = new menuList(2);
            DisplayConfigSubMenu = new menuList(2);
            DeviceInfoSubMenu = new menuList(2);
            ContactInfoSubMenu = new menuList(2);
            AlarmInfoSubMenu = new menuList(2);
            FilterConfigSubMenu = new menuList(2);
            ToolsSetupSubMenu = new menuList(2);
            fourToTwentyModule1 = new menuList(2);

            // Inserted first, so it is head of the main list. Both the SYSTEM SETUP wiring and the
            // starting cursor rely on that.
            systemSetupMainMenu.insert("SYSTEM SETUP", "System Setup");

            //1 - SYS SETUP
            SystemSetupSubMenu.insert("En/Dis 4-20mAM1", "SYSTEM SETUP");
            // The ON entry is linked while it is still head, before OFF is inserted, and OFF is
            // then reached as head.next. Both point back to SystemSetupSubMenu.head, the entry
            // that opened them, so Enter on either choice returns one level up.
            fourToTwentyModule1.insert("4-20mA M1 ON", "SYSTEM SETUP");
            fourToTwentyModule1.head.subList = SystemSetupSubMenu.head;
            fourToTwentyModule1.insert("4-20mA M1 OFF", "SYSTEM SETUP");
            fourToTwentyModule1.head.next.subList = SystemSetupSubMenu.head;
            // Only this first System Setup entry gets a deeper list. The entries inserted after it
            // get no subList in this constructor.
            SystemSetupSubMenu.head.subList = fourToTwentyModule1.head;


            SystemSetupSubMenu.insert("En/Dis 4-20mAM2", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("En/Dis Ext Tel", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("En/Dis Sprite 1", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("En/Dis Sprite 2", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Chg Temp Units", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Chg Pres Units", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Chg Accel Units", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Log Sample Rate", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Log Data Type", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Chg/En Password", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Flash/SD Xfer", "SYSTEM SETUP");
            SystemSetupSubMenu.insert("Detect Modules", "SYSTEM SETUP");

            SystemSetupSubMenu.insert("RETURN", "To System Setup");

            // SYSTEM SETUP is still head of the main list at this point, so head is used on both
            // sides. The later sections reach their just-inserted main entry through tail instead.
            systemSetupMainMenu.head.subList = SystemSetupSubMenu.head;
            SystemSetupSubMenu.tail.subList = systemSetupMainMenu.head;


            //2 - MASTER CONFIG
            systemSetupMainMenu.insert("MASTER CONFIG", "System Setup");

            MasterConfigSubMenu.insert("Mast RS485/232", "MASTER CONFIG");
            MasterConfigSubMenu.insert("SCADA Com Speed", "MASTER CONFIG");
            MasterConfigSubMenu.insert("Talrafen Com Speed", "MASTER CONFIG");
            MasterConfigSubMenu.insert("Modbus Address", "MASTER CONFIG");
            MasterConfigSubMenu.insert("SCADA Access", "MASTER CONFIG");

            MasterConfigSubMenu.insert("RETURN", "To System Setup");

            // Here tail is the MASTER CONFIG entry inserted above. Every later section repeats
            // this pair of links before the next main-list insert moves tail on.
            systemSetupMainMenu.tail.subList = MasterConfigSubMenu.head;
            MasterConfigSubMenu.tail.subList = systemSetupMainMenu.tail;

            //3 - SLAVE CONFIG
            systemSetupMainMenu.insert("SLAVE CONFIG", "System Setup");
            SlaveConfigSubMenu.insert("Sprite Com Speed", "SLAVE CONFIG");
            SlaveConfigSubMenu.insert("Disable Slave", "SLAVE CONFIG");

            SlaveConfigSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = SlaveConfigSubMenu.head;
            SlaveConfigSubMenu.tail.subList = systemSetupMainMenu.tail;

            //4 - DISPLAY CONFIG
            systemSetupMainMenu.insert("DISPLAY CONFIG", "System Setup");

            DisplayConfigSubMenu.insert("Dim Display", "DISPLAY CONFIG");
            DisplayConfigSubMenu.insert("Display Timeout", "DISPLAY CONFIG");
            DisplayConfigSubMenu.insert("Display On/Off", "DISPLAY CONFIG");
            DisplayConfigSubMenu.insert("PT in Real/Raw", "DISPLAY CONFIG");

            DisplayConfigSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = DisplayConfigSubMenu.head;
            DisplayConfigSubMenu.tail.subList = systemSetupMainMenu.tail;

            //5 - DEVICE INFO
            systemSetupMainMenu.insert("DEVICE INFO", "System Setup");

            DeviceInfoSubMenu.insert("Module H/D Info", "DEVICE INFO");
            DeviceInfoSubMenu.insert("Module F/W Info", "DEVICE INFO");
            DeviceInfoSubMenu.insert("4-20 M1 Info", "DEVICE INFO");
            DeviceInfoSubMenu.insert("4-20 M2 Info", "DEVICE INFO");

            DeviceInfoSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = DeviceInfoSubMenu.head;
            DeviceInfoSubMenu.tail.subList = systemSetupMainMenu.tail;

            //6 - CONTACT INFO
            systemSetupMainMenu.insert("CONTACT INFO", "System Setup");

            // Each of the three information entries is linked to the main CONTACT INFO entry, the
            // same target as RETURN, so Enter on any of them goes straight back up. head is used
            // after the first insert, and tail after each of the next two.
            ContactInfoSubMenu.insert("Harbor Gauge Services", "CONTACT INFO");
            ContactInfoSubMenu.head.subList = systemSetupMainMenu.tail;         //need to insert "back" pointer here to return to main menu without navigating all the way back up to it
            ContactInfoSubMenu.insert("Phone 1-555-010-0100 \nFax 1-555-010-0101", "CONTACT INFO");
            ContactInfoSubMenu.tail.subList = systemSetupMainMenu.tail;         //need to insert "back" pointer here to return to main menu without navigating all the way back up to it
            ContactInfoSubMenu.insert("Website \ninfo@company.example", "CONTACT INFO");
            ContactInfoSubMenu.tail.subList = systemSetupMainMenu.tail;         //need to insert "back" pointer here to return to main menu without navigating all the way back up to it
            ContactInfoSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = ContactInfoSubMenu.head;
            ContactInfoSubMenu.tail.subList = systemSetupMainMenu.tail;

            //7 - ALARM INFO
            systemSetupMainMenu.insert("ALARM INFO", "System Setup");

            AlarmInfoSubMenu.insert("Pending Alarms", "ALARM INFO");
            AlarmInfoSubMenu.insert("Gauge Stats", "ALARM INFO");
            AlarmInfoSubMenu.insert("Date Errors Clr", "ALARM INFO");
            AlarmInfoSubMenu.insert("Clear Errors", "ALARM INFO");
            AlarmInfoSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = AlarmInfoSubMenu.head;
            AlarmInfoSubMenu.tail.subList = systemSetupMainMenu.tail;

            //8 - FILTER CONFIG
            systemSetupMainMenu.insert("FILTER CONFIG", "System Setup");

            FilterConfigSubMenu.insert("Ser Num Filter", "FILTER CONFIG");
            FilterConfigSubMenu.insert("PT Subst Filter", "FILTER CONFIG");
            FilterConfigSubMenu.insert("Raw Skip Filter", "FILTER CONFIG");
            FilterConfigSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = FilterConfigSubMenu.head;
            FilterConfigSubMenu.tail.subList = systemSetupMainMenu.tail;

            //9 - TOOLS SETUP
            systemSetupMainMenu.insert("TOOLS SETUP", "System Setup");

            ToolsSetupSubMenu.insert("Set # of Tools", "TOOLS SETUP");
            ToolsSetupSubMenu.insert("Timeslot Duration", "TOOLS SETUP");
            ToolsSetupSubMenu.insert("Set Tool Volts", "TOOLS SETUP");
            ToolsSetupSubMenu.insert("Set Step Volts", "TOOLS SETUP");
            ToolsSetupSubMenu.insert("Set Step Time", "TOOLS SETUP");
            ToolsSetupSubMenu.insert("Set PSK Gain", "TOOLS SETUP");
            ToolsSetupSubMenu.insert("RETURN", "To System Setup");

            systemSetupMainMenu.tail.subList = ToolsSetupSubMenu.head;
            ToolsSetupSubMenu.tail.subList = systemSetupMainMenu.tail;

            // The main RETURN entry is inserted last and gets no subList here.
            systemSetupMainMenu.insert("RETURN", "To System Data");

            // Navigation starts on the SYSTEM SETUP entry.
            currentMentItem = systemSetupMainMenu.head;
        }


        /// <summary>
        /// Up follows next, while DownButtonPress follows prev. The button names map to those two
        /// links in that fixed way.
        /// </summary>
        public void UpButtonPress()
        {
            currentMentItem = currentMentItem.next;
        }

        public void DownButtonPress()
        {
            currentMentItem = currentMentItem.prev;
        }

        /// <summary>
        /// Enter follows subList. The constructor wired both directions through that one field, so
        /// from a section entry it goes down into that section's list, and from a RETURN, contact
        /// or ON/OFF entry it goes back up.
        /// </summary>
        public void EnterButtonPress()
        {
            currentMentItem = currentMentItem.subList;
        }

    }
}
