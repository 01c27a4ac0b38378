/*
 * Keeps a settings XML document and writes values into it by XPath, creating any missing elements
 * and attributes along the path. An instance loads a fixed file on construction and saves back on
 * request; load and save errors are only written to the console. The static Set methods work on
 * any XmlDocument through createXPath, which handles simple paths with [@name='value'] predicates.
 * The instance method QueryCreatNode splits a path itself and hands each step to QueryCreateNode,
 * which understands double-quoted predicates.
 */
using System;
using System.Xml;

namespace Manager.Util
{
    public class XPathStore
    {
        /// <summary>
        /// The document every instance method reads and writes, and the file it is loaded from and
        /// saved to.
        /// </summary>
        protected XmlDocument doc;
        protected string sXmlFileName;

        /// <summary>
        /// XmlResolver is null, so loading never fetches external DTDs or entities. The settings
        /// file is loaded immediately.
        /// </summary>
        public XPathStore()
        {
            doc = new XmlDocument();
            doc.XmlResolver = null;
            sXmlFileName = @"c:\settings.xml";
            this.LoadSettings();
        }

        /// <summary>
        /// Any load error is written to the console and not rethrown, so a missing or malformed
        /// file does not make construction fail.
        /// </summary>
        public void LoadSettings()
        {
            bool loaded = false;
            try
            {
                doc.Load(sXmlFileName);
                Console.WriteLine("\nSETTINGS RELOADED");
                loaded = true;

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: {0}", e.ToString());
            }
            if (!loaded)
            {
                doc.CreateComment("<?xml version=\"1.0\" ?>");
                Console.WriteLine("\nCREATED NEW");
            }
        }

        /// <summary>
        /// Save errors are written to the console and not rethrown, so callers get no signal that
        /// the file was not written.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                doc.Save(sXmlFileName);
                Console.WriteLine("SETTINGS SAVED");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: {0}", e.ToString());
            }
        }

        private static XmlNode createXPath(XmlDocument doc, string xpath)
        {
            XmlNode node = doc;
            // skip the first slash and split ..
            foreach (string nodeName in xpath.Substring(1).Split('/'))
            {
                // Counts the pieces within one step, so only the first piece names an element.
                int i = 0;
                if (!String.IsNullOrEmpty(nodeName))
                {
                    XmlNodeList res = node.SelectNodes(nodeName);
                    if (res.Count > 1)
                        throw new Exception("Xpath '" + xpath + "' was not found multiple times!");
                    if (res.Count == 1)
                        node = res[0];
                    else
                        foreach (string attrib in nodeName.Split(new string[] { " and" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (attrib.StartsWith("@"))
                            {
                                XmlAttribute attribute = doc.CreateAttribute(attrib.Substring(1));
                                node.Attributes.Append(attribute);
                                node = attribute;
                            }
                            else
                            {
                                #region XPath
                                string name;
                                string condition = null;
                                if (i == 0)
                                {
                                    if (attrib.Contains("='"))
                                    {
                                        SplitOnce(attrib, "[", out name, out condition);
                                        // Drops the closing bracket of the predicate text. In
                                        // Item[@id='5'] the part after [ is @id='5'], which
                                        // becomes @id='5'; when an and clause follows, there
                                        // is no bracket to drop.
                                        condition = condition.TrimEnd(']');
                                    }
                                    else
                                        name = attrib;
                                    XmlNode element = doc.CreateElement(name);
                                    node.AppendChild(element);
                                    node = element;
                                }
                                else
                                {
                                    // Later pieces carry the closing bracket, e.g. " @k='x']"
                                    // becomes "@k='x'".
                                    condition = attrib.Trim().Replace("]", "");
                                }
                                if (condition != null)
                                {
                                    if (!condition.StartsWith("@"))
                                        throw new Exception("Unsupported XPath attrib (missing @): " + attrib);
                                    string att, val;
                                    // For @id='5' this gives att id and val 5'. The value must end
                                    // in a quote, which is then removed.
                                    SplitOnce(condition.Substring(1), "='", out att, out val);
                                    if (String.IsNullOrEmpty(val) || !val.EndsWith("'"))
                                        throw new Exception("Unsupported XPath attrib: " + attrib);
                                    val = val.Substring(0, val.Length - 1);
                                    XmlAttribute a = doc.CreateAttribute(att);
                                    a.Value = val;
                                    node.Attributes.Append(a);
                                }
                                #endregion
                            }
                            i++;
                        }
                }
            }
            return node;
        }

        /// <summary>
        /// Split string to two parts with given separator
        /// </summary>
        public static void SplitOnce(String value, String separator, out String part1, out String part2)
        {
            if (value == null)
            {
                part1 = "";
                part2 = null;
            }
            else
            {
                int index = value.IndexOf(separator);
                if (index >= 0)
                {
                    part1 = value.Substring(0, index);
                    part2 = value.Substring(index + separator.Length);
                }
                else
                {
                    part1 = value;
                    part2 = null;
                }
            }
        }

        /// <summary>
        /// Replaces the text of the single node the path selects, or creates the path and writes
        /// there. A path that matches several nodes throws instead of writing.
        /// </summary>
        public static void Set(XmlDocument doc, string xpath, string value)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (String.IsNullOrEmpty(xpath))
            {
                throw new ArgumentNullException("xpath");
            }


            XmlNodeList n = doc.SelectNodes(xpath);
            if (n.Count > 1)
                throw new Exception("Xpath '" + xpath + "' was not found multiple times!");
            if (n.Count == 0)
                XPathStore.createXPath(doc, xpath).InnerText = value;
            else
                n[0].InnerText = value; //set the user value inside of the node   
        }

        /// <summary>
        /// Marks a flag node by writing the text True.
        /// </summary>
        public static void SetCheck(XmlDocument xmlDoc, string xPath)
        {
            Set(xmlDoc, xPath, "True");
        }

        /// <summary>
        /// Writes value only when it is earlier than the stored date, or when the node does not
        /// exist yet. Both sides are parsed with the current culture, and text that does not parse
        /// counts as DateTime.MinValue. So an unparsable stored value is never replaced, and an
        /// unparsable new value replaces any valid stored date.
        /// </summary>
        public static void SetEarlierDate(XmlDocument xmlDoc, string xpath, string value)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (String.IsNullOrEmpty(xpath))
            {
                throw new ArgumentNullException("xpath");
            }

            XmlNodeList n = xmlDoc.SelectNodes(xpath);
            if (n.Count > 1)
                throw new Exception("Xpath '" + xpath + "' was not found multiple times!");
            if (n.Count == 0)
                XPathStore.createXPath(xmlDoc, xpath).InnerText = value;
            else
            {
                try
                {
                    DateTime d1 = new DateTime(); 
                    DateTime d2 = new DateTime();

                    DateTime.TryParse(n[0].InnerText, out d1);
                    DateTime.TryParse(value, out d2);

                    if (DateTime.Compare(d1, d2) > 0)
                    {
                        n[0].InnerText = value;
                    }
                }// upisi u xml
                catch (Exception ee)
                {
                    MLogger.WriteError(ee.Message);
                }
            }
        }

        /// <summary>
        /// Mirror of SetEarlierDate that keeps the later date. An unparsable stored value counts as
        /// MinValue and is replaced by any parsable one, while an unparsable new value never
        /// replaces a stored date.
        /// </summary>
        public static void SetLaterDate(XmlDocument xmlDoc, string xpath, string value)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (String.IsNullOrEmpty(xpath))
            {
                throw new ArgumentNullException("xpath");
            }

            XmlNodeList n = xmlDoc.SelectNodes(xpath);
            if (n.Count > 1)
                throw new Exception("Xpath '" + xpath + "' was not found multiple times!");
            if (n.Count == 0)
                XPathStore.createXPath(xmlDoc, xpath).InnerText = value;
            else
            {
                try
                {
                    DateTime d1 = new DateTime();
                    DateTime d2 = new DateTime();

                    DateTime.TryParse(n[0].InnerText, out d1);
                    DateTime.TryParse(value, out d2);

                    if (DateTime.Compare(d1, d2) < 0)
                    {
                        n[0].InnerText = value;
                    }
                }// upisi u xml
                catch (Exception ee)
                {
                    MLogger.WriteError(ee.Message);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sXPath">XPath search string</param>
        /// <returns>valid XmlNode (could be not yet existing) or null if error</returns>
        public XmlNode QueryCreatNode(string sXPath)
        {
            Console.WriteLine("Query xml document with Xpath={0}", sXPath);

            XmlNode retNode = null;

            try
            {
                XmlNodeList nl = doc.SelectNodes(sXPath);

                if (nl.Count == 1)
                    return nl.Item(0);

                else if (nl.Count == 0)
                {
                    Console.WriteLine("\tACTION) create XPath to node");
                    #region handle premature xpath

                    // string_reading is true between double quotes, so a slash inside a quoted
                    // attribute value does not end a step. state holds where the current step
                    // starts, and is -1 between steps.
                    bool string_reading = false;
                    int state = -1;

                    for (int idx = 0; idx < sXPath.Length; idx++)
                    {
                        if (!string_reading && (sXPath[idx] == '/' || sXPath[idx] == '\x0' || idx == sXPath.Length - 1))
                        {
                            if (state != -1)
                            {
                                // At the last character the end index is advanced by one, so the
                                // substring includes that character.
                                if (idx == sXPath.Length - 1)
                                    idx++;
                                retNode = QueryCreateNode(retNode, sXPath.Substring(state, idx - state));
                                state = -1;
                                continue;
                            }
                        }

                        if (sXPath[idx] == '"')
                            string_reading = !string_reading;
                        else
                            if (state == -1 && sXPath[idx] != '/') state = idx;
                    }
                    if (state != -1)
                        retNode = QueryCreateNode(retNode, sXPath.Substring(state));
                    #endregion
                }
                else
                {
                    Console.WriteLine("ERROR   Xpath:{0}  returns {1} nodes\n\tChange XPath or XML so it returns ony one node", sXPath, nl.Count);
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.ToString());
                return null;
            }

            return retNode;
        }

        //note: psi == position of character (iz psi a vuce na radit)
        protected XmlNode QueryCreateNode(XmlNode node, string sXPathPart)
        {
            if (node == null)
            {
                node = doc;
            }

            Console.WriteLine("\tHANDLE XPathPart) current node={0}    XPath={1}", node.Name, sXPathPart);

            int psiName = -1;
            int psiAttribName = -1;

            int idx = 0;
            for (; idx < sXPathPart.Length; idx++)
            {
                if (psiAttribName == -1 && psiName == -1)
                {
                    if (sXPathPart[idx] == '@')
                        psiAttribName = idx + 1;
                    else
                        psiName = idx;
                }

                if (sXPathPart[idx] == '[' || idx == sXPathPart.Length - 1)
                    break;
            }
            if (idx == sXPathPart.Length - 1)
                idx++;

            if (psiName != -1)
            {
                Console.WriteLine("\t\tACTION) query node={0}   with XPath={1}", sXPathPart.Substring(psiName, idx - psiName), sXPathPart);

                XmlNodeList nl = node.SelectNodes(sXPathPart);
                if (nl.Count == 1)
                {
                    return nl.Item(0); // end of journey
                }
                else if (nl.Count == 0)
                {
                    Console.WriteLine("\t\tACTION) create node={0}", sXPathPart.Substring(psiName, idx - psiName));
                    node = node.AppendChild(doc.CreateElement(sXPathPart.Substring(psiName, idx - psiName)));
                }
                else
                {
                    Console.WriteLine("ERROR   XpathPart:{0}  returns {1} nodes\n\tChange XPath or XML so it returns ony one node", sXPathPart, nl.Count);
                    throw new Exception("XpathPart '" + sXPathPart + "' returns " + nl.Count + " nodes");
                }
            }
            else if (psiAttribName != -1)
            {
                Console.WriteLine("\t\tACTION) Query node={0} for  Attribute={1}", node.Name, sXPathPart.Substring(psiAttribName, idx - psiAttribName));

                XmlAttributeCollection attribs = node.Attributes;
                node = attribs.GetNamedItem(sXPathPart.Substring(psiAttribName, idx - psiAttribName));

                if (node == null)
                {
                    Console.WriteLine("\t\tACTION) create attibute={0}", sXPathPart.Substring(psiAttribName, idx - psiAttribName));
                    node = attribs.SetNamedItem(doc.CreateAttribute(sXPathPart.Substring(psiAttribName, idx - psiAttribName)));
                }
            }

            int psiAttribName2 = -1;
            int psiAttribValue = -1;


            for (; idx < sXPathPart.Length; idx++)
            {
                if (sXPathPart[idx] == '@')
                    psiAttribName2 = idx + 1;
                else if (sXPathPart[idx] == '"')
                {
                    if (psiAttribValue == -1)
                        psiAttribValue = idx + 1;
                    else
                    {
                        // The name ends two characters before the value start, which skips =". In
                        // Item[@id="5"] the name is id and the value is 5.
                        Console.WriteLine("\t\tACTION) query node={0} for attribute={1}", node.Name, sXPathPart.Substring(psiAttribName2, psiAttribValue - psiAttribName2 - 2));

                        XmlNode attrib = node.Attributes.GetNamedItem(sXPathPart.Substring(psiAttribName2, psiAttribValue - psiAttribName2 - 2));

                        if (attrib == null)
                        {
                            Console.WriteLine("\t\tACTION) create attibute={0}", sXPathPart.Substring(psiAttribName2, psiAttribValue - psiAttribName2 - 2));

                            attrib = doc.CreateAttribute(sXPathPart.Substring(psiAttribName2, psiAttribValue - psiAttribName2 - 2));
                            attrib.Value = sXPathPart.Substring(psiAttribValue, idx - psiAttribValue);

                            node.Attributes.SetNamedItem(attrib);
                        }

                        psiAttribName2 = -1;
                        psiAttribValue = -1;
                    }

                }
                else if (sXPathPart[idx] == ']')
                    break;
            }

            return node;
        }

    }
}
