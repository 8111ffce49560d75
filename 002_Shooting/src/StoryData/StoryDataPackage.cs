using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace StoryData
{
    /// <summary>
    /// The lines of one story file (*.sry). The file is UTF-8 text: one block of "Field=Value"
    /// lines per Conversation, blocks separated by blank lines, '#' starts a comment line. Field
    /// names are those of Conversation; colours are written as BarrageData.ColorConverter writes
    /// them ("NamedColor:White", "ARGBColor:255:255:0:0"), and "\n" in a value is a line break.
    /// </summary>
    public class StoryDataPackage
    {
        public List<Conversation> ConversationList = new List<Conversation>();

        public static StoryDataPackage Load(string FilePath)
        {
            StoryDataPackage package = new StoryDataPackage();
            Conversation conversation = null;
            foreach (string raw in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("#"))
                {
                    continue;
                }
                if (line == string.Empty)
                {
                    conversation = null;
                    continue;
                }
                if (conversation == null)
                {
                    conversation = new Conversation();
                    package.ConversationList.Add(conversation);
                }
                int split = line.IndexOf('=');
                string name = line.Substring(0, split).Trim();
                string value = line.Substring(split + 1).Trim().Replace("\\n", "\r\n");
                FieldInfo field = typeof(Conversation).GetField(name);
                if (field == null)
                {
                    throw new InvalidDataException(FilePath + ": unknown field " + name);
                }
                if (field.FieldType == typeof(System.Drawing.Color))
                {
                    field.SetValue(conversation, BarrageData.ColorConverter.DeserializeColor(value));
                }
                else
                {
                    field.SetValue(conversation, Convert.ChangeType(value, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return package;
        }
    }
}
