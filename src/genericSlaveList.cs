/*
 * Builds a list of slave device descriptions from XML files. parseSlaveXML loads each .xml path in
 * turn into one reused XmlDocument. For every file whose root element is named device and has
 * children, it appends a genericSlaveDeviceNode to slaveList and fills it from the root's
 * children. shortName, longName and manufacturer set text fields, each point under data adds a
 * fourToTwentyChannel, and each slave under settings with a leading toolslot attribute adds a
 * genericSlaveConfiguration filled from its fc10 children. Names are matched case-insensitively,
 * list order follows file order, and missing or malformed files are skipped without a trace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
namespace Talrafen;

public class genericSlaveList
{
    /// <summary>
    /// One entry per accepted device file, in the order parsed; parseSlaveXML only appends and
    /// never clears it, so repeated calls accumulate devices.
    /// </summary>
    public List<genericSlaveDeviceNode> slaveList;

    public genericSlaveList()
    {
        // Starts empty so parseSlaveXML can append and index the last entry straight away.
        slaveList = new List<genericSlaveDeviceNode>();
    }

    /// <summary>
    /// A null array does nothing, and paths whose extension is not .xml in any letter case are
    /// skipped; results go into slaveList rather than a return value.
    /// </summary>
    public void parseSlaveXML(string[] fileList)
    {
        //
        // | Check if there are any files.
        //
        if (fileList != null)
        {
            // These temporaries are declared once for all files and never reset per file or per
            // element, so an attribute missing from one element keeps the value from an earlier
            // element, even one in an earlier file.
            int tmpDevId = 0;
            string tmpModel = "";
            int tmpToolSlot = 0;
            uint tmpAddress = 0;
            byte tmpChannel = 0;
            // Starting values 0 and empty string are what the first point or configuration gets
            // when it lacks the matching attribute.
            string tmpType = "";

            // One document is reused for every file; each Load replaces the previous content.
            XmlDocument tmpXmlDoc = new XmlDocument();
            // With no resolver, external references such as DTDs or external entities in a file
            // are not fetched.
            tmpXmlDoc.XmlResolver = null;
            XmlNodeList tmpNodes;

            //
            // | Go through all files.
            //
            for (int i = 0; i < fileList.Length; i++)
            {
                //
                // | Check if file extension is xml, if not, go to next file.
                //
                if (Path.GetExtension(fileList[i]).ToLower() == ".xml")
                {
                    //
                    // | Try to open XML file and add it to the XmlDocument.
                    //
                    try
                    {
                        // A missing file raises FileNotFoundException and text that is not
                        // well-formed raises XmlException; both are caught at the bottom, so the
                        // file adds nothing. Other exception types are not caught in this method.
                        tmpXmlDoc.Load(fileList[i]);

                        //
                        // | Check if there are child elements.
                        //
                        if (tmpXmlDoc.DocumentElement.HasChildNodes)
                        {
                            //
                            // | Check if root element is a "Device" element.
                            //
                            if (tmpXmlDoc.DocumentElement.Name.ToLower() == "device")
                            {
                                //
                                // | Add a new device to the list.
                                //
                                slaveList.Add(new genericSlaveDeviceNode());

                                // The device node was just appended, so every
                                // slaveList[slaveList.Count - 1] below refers to it. Files whose
                                // root is not device, or has no children, add no entry.
                                tmpNodes = tmpXmlDoc.DocumentElement.ChildNodes;

                                //
                                // | Go through all nodes of the document.
                                //
                                foreach (XmlNode tmpNode1 in tmpNodes)
                                {
                                    //
                                    // | Check if nodetype is "element".
                                    //
                                    if (tmpNode1.NodeType == XmlNodeType.Element)
                                    {
                                        //
                                        // | Switch type of element name.
                                        //
                                        switch (tmpNode1.Name.ToLower())
                                        {
                                            //
                                            // | Case "shortName" set the device name.
                                            //
                                            case "shortname":
                                                // An empty element such as <shortName/> has no child
                                                // nodes and leaves the field unchanged; if the
                                                // element appears twice, the last one wins.
                                                if (tmpNode1.ChildNodes.Count > 0)
                                                {
                                                    // The first child's Value is the text when the
                                                    // element holds plain text.
                                                    slaveList[slaveList.Count - 1].deviceName = tmpNode1.ChildNodes[0].Value;
                                                }
                                                break;
                                            //
                                            // | Case "longName" set the long name.
                                            //
                                            case "longname":
                                                if (tmpNode1.ChildNodes.Count > 0)
                                                {
                                                    // Same rule as shortName: an empty element leaves
                                                    // longName unchanged and a later longName element
                                                    // overwrites an earlier one.
                                                    slaveList[slaveList.Count - 1].longName = tmpNode1.ChildNodes[0].Value;
                                                }
                                                break;
                                            //
                                            // | Case "manufacturer" set the manufacturer.
                                            //
                                            case "manufacturer":
                                                if (tmpNode1.ChildNodes.Count > 0)
                                                {
                                                    // Same rule again: an empty element is skipped and
                                                    // the last manufacturer element wins.
                                                    slaveList[slaveList.Count - 1].manufacturer = tmpNode1.ChildNodes[0].Value;
                                                }
                                                break;
                                            //
                                            // | Case "data"
                                            //
                                            case "data":
                                                //
                                                // | Go through all nodes in data node.
                                                //
                                                foreach (XmlNode tmpNode2 in tmpNode1.ChildNodes)
                                                {
                                                    // Only children named point are handled; text and
                                                    // comment nodes carry the names #text and #comment
                                                    // and so never match.
                                                    switch (tmpNode2.Name.ToLower())
                                                    {
                                                        case "point":
                                                            //
                                                            // | Go through all attributes in point node.
                                                            //
                                                            foreach (XmlAttribute tmpAttribute2 in tmpNode2.Attributes)
                                                            {
                                                                // Attributes may come in any order, and names other
                                                                // than channel and type are ignored.
                                                                switch (tmpAttribute2.Name.ToLower())
                                                                {
                                                                    case "channel":
                                                                        try
                                                                        {
                                                                            // Text that is not a number, or a number outside
                                                                            // 0..255 such as "300", becomes channel 0.
                                                                            tmpChannel = Convert.ToByte(tmpAttribute2.Value);
                                                                        }
                                                                        catch (FormatException)
                                                                        {
                                                                            tmpChannel = 0;
                                                                        }
                                                                        catch (OverflowException)
                                                                        {
                                                                            tmpChannel = 0;
                                                                        }
                                                                        break;
                                                                    case "type":
                                                                        // The type text is stored exactly as written, with
                                                                        // no case change or check.
                                                                        tmpType = tmpAttribute2.Value;
                                                                        break;
                                                                }
                                                            }
                                                            //
                                                            // | Add channel to data list
                                                            //
                                                            slaveList[slaveList.Count - 1].channelList.Add(new fourToTwentyChannel(tmpChannel, tmpType));
                                                            // A channel is added for every point, even one with
                                                            // neither attribute, using whatever the temporaries
                                                            // hold. For example, <point channel="2" type="mA"/>
                                                            // followed by <point type="V"/> gives channels (2,
                                                            // "mA") and (2, "V").
                                                            break;

                                                    }
                                                }
                                                break;

                                            // The settings attributes are read before the slave
                                            // children, which matters because each configuration
                                            // copies devId and model when it is created.
                                            case "settings":
                                                //
                                                // | Go through all attributes in our settings node.
                                                //
                                                foreach (XmlAttribute tmpAttribute in tmpNode1.Attributes)
                                                {
                                                    switch (tmpAttribute.Name.ToLower())
                                                    {
                                                        case "devid":
                                                            try
                                                            {
                                                                // Non-numeric text gives 0. Only FormatException is
                                                                // caught, so a number outside the Int32 range such
                                                                // as "3000000000" throws OverflowException, which
                                                                // leaves parseSlaveXML.
                                                                tmpDevId = Convert.ToInt32(tmpAttribute.Value);
                                                            }
                                                            catch (FormatException)
                                                            {
                                                                tmpDevId = 0;
                                                            }
                                                            break;
                                                        case "model":
                                                            // The model text is kept as written; without a model
                                                            // attribute the previous value, initially empty, is
                                                            // used.
                                                            tmpModel = tmpAttribute.Value;
                                                            break;
                                                    }
                                                }

                                                //
                                                // | Go through all child nodes of settings nodge.
                                                //
                                                foreach (XmlNode tmpNode2 in tmpNode1.ChildNodes)
                                                {
                                                    // Only children named slave are handled; others
                                                    // under settings are ignored.
                                                    switch (tmpNode2.Name.ToLower())
                                                    {
                                                        case "slave":
                                                            //
                                                            // | Check if slave has attributes
                                                            //
                                                            if (tmpNode2.Attributes.Count > 0)
                                                            {
                                                                // Only the first attribute is examined, in document
                                                                // order, so <slave id="1" toolslot="2"> is skipped
                                                                // entirely because its first attribute is id.
                                                                switch (tmpNode2.Attributes[0].Name.ToLower())
                                                                {
                                                                    case "toolslot":

                                                                        try
                                                                        {
                                                                            // Non-numeric text gives tool slot 0; as with devid,
                                                                            // an out-of-range number throws OverflowException
                                                                            // past the catch below.
                                                                            tmpToolSlot = Convert.ToInt32(tmpNode2.Attributes[0].Value);
                                                                        }
                                                                        catch (FormatException)
                                                                        {
                                                                            tmpToolSlot = 0;
                                                                        }

                                                                        //
                                                                        // | Add new configuration to device node.
                                                                        //
                                                                        slaveList[slaveList.Count - 1].configurationList.Add(new genericSlaveConfiguration(tmpDevId, tmpModel));
                                                                        // The long index expression refers to the
                                                                        // configuration added on the line above; every later
                                                                        // write in this case goes to that same
                                                                        // configuration.
                                                                        slaveList[slaveList.Count - 1].configurationList[slaveList[slaveList.Count - 1].configurationList.Count - 1].toolslot = tmpToolSlot;

                                                                        //
                                                                        // | Go through all child nodes of toolslot node.
                                                                        //
                                                                        foreach (XmlNode tmpNode3 in tmpNode2.ChildNodes)
                                                                        {
                                                                            //
                                                                            // | Check if node is an element.
                                                                            //
                                                                            if (tmpNode3.NodeType == XmlNodeType.Element)
                                                                            {
                                                                                //
                                                                                // | Switch type of element name.
                                                                                //
                                                                                switch (tmpNode3.Name.ToLower())
                                                                                {
                                                                                    // fc10 is the only recognised child; a slave without
                                                                                    // one still keeps its configuration with just devId,
                                                                                    // model and tool slot set.
                                                                                    case "fc10":
                                                                                        // When a slave has several fc10 children, each one
                                                                                        // writes to the same configuration, so the last
                                                                                        // one's values win.
                                                                                        slaveList[slaveList.Count - 1].configurationList[slaveList[slaveList.Count - 1].configurationList.Count - 1].functionCode = 10;
                                                                                        //
                                                                                        // | Check if node contains attributes.
                                                                                        //
                                                                                        if (tmpNode3.Attributes.Count > 0)
                                                                                        {
                                                                                            try
                                                                                            {
                                                                                                // The first attribute is used as the start address
                                                                                                // whatever its name. Non-numeric or out-of-range text becomes 0.
                                                                                                tmpAddress = Convert.ToUInt32(tmpNode3.Attributes[0].Value);
                                                                                            }
                                                                                            catch (FormatException)
                                                                                            {
                                                                                                tmpAddress = 0;
                                                                                            }
                                                                                            catch (OverflowException)
                                                                                            {
                                                                                                tmpAddress = 0;
                                                                                            }

                                                                                            //
                                                                                            // | Assign to startAddress.
                                                                                            //
                                                                                            slaveList[slaveList.Count - 1].configurationList[slaveList[slaveList.Count - 1].configurationList.Count - 1].startAddress = tmpAddress;
                                                                                        }
                                                                                        //
                                                                                        // | Check if node contains childs,
                                                                                        //
                                                                                        if (tmpNode3.ChildNodes.Count > 0)
                                                                                        {
                                                                                            // The first child's value, the element text for
                                                                                            // plain content, is passed unchanged to setPayload.
                                                                                            slaveList[slaveList.Count - 1].configurationList[slaveList[slaveList.Count - 1].configurationList.Count - 1].setPayload(tmpNode3.ChildNodes[0].Value);
                                                                                        }
                                                                                        break;
                                                                                }
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                            }
                                                            break;
                                                    }
                                                }
                                                // Ends the settings case; element names other than
                                                // those handled above fall through the switch and
                                                // are ignored.
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //
                    // | Catch if there was an error opening the XML file.
                    //
                    catch (FileNotFoundException)
                    {
                        //
                        // |Do nothing.
                        //

                    }
                    //
                    // | Catch if there was an xml parsing error.
                    //
                    catch (XmlException)
                    {
                        //
                        // |Do nothing.
                        //
                    }
                }
            }
        }
    }

}
