/*
 * Builds a run label by walking the folder tokens in order and appending, for each one, a value
 * from the JSON payload's Index dictionary, a formatted part of the current UTC time, or a fixed
 * string. The time is read once up front, so every date token sees the same instant. Any exception
 * stops the walk, and whatever has been appended up to that point is returned.
 */
using BotService.Client.Contracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BotService.Contracts
{
    public static class RunstampUtilities
    {
        public static string BuildRunstamp(List<FolderTokenDTO> folderTokens, string payload)
        {
            DateTime time = DateTime.UtcNow;
            string runstamp = "";

            try
            {
                // The payload must be a JSON object whose values are string-to-string objects;
                // anything else throws before a token is read, and the result is an empty
                // runstamp.
                Dictionary<string, Dictionary<string, string>> data = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(payload);

                foreach (FolderTokenDTO folderToken in folderTokens)
                {
                    // A token with a DictionaryKey is a payload lookup; only tokens without one
                    // are treated as date tokens or static text, and Token takes precedence over
                    // StaticValue.
                    if (!String.IsNullOrEmpty(folderToken.DictionaryKey))
                    {
                        // Only a DictionaryName of metadata, in any case, is honored, and its
                        // value is read from the payload's Index entry; a missing key appends
                        // nothing, and a null DictionaryName throws.
                        if (folderToken.DictionaryName.ToLower() == "metadata")
                        {
                            if (data.ContainsKey("Index"))
                            {
                                if (data["Index"].ContainsKey(folderToken.DictionaryKey))
                                {
                                    runstamp += data["Index"][folderToken.DictionaryKey];
                                }
                            }
                        }
                    }

                    else
                    {
                        if (!String.IsNullOrEmpty(folderToken.Token))
                        {
                            switch (folderToken.Token)
                            {
                                case "y":
                                case "yy":
                                case "yyy":
                                case "yyyy":
                                case "yyyyy":
                                case "M":
                                case "MM":
                                case "MMM":
                                case "MMMM":
                                case "d":
                                case "dd":
                                case "ddd":
                                case "dddd":
                                case "H":
                                case "HH":
                                case "h":
                                case "hh":
                                case "m":
                                case "mm":
                                case "s":
                                case "ss":
                                case "t":
                                case "tt":
                                    // The trailing space stops a one-letter token from being read
                                    // as a .NET standard format, e.g. "d" alone would give the
                                    // short date instead of the day number; the space is then
                                    // trimmed off.
                                    runstamp += time.ToString(folderToken.Token + " ").TrimEnd(' ');
                                    break;
                                case "Y":
                                case "YY":
                                case "YYY":
                                case "YYYY":
                                case "YYYYY":
                                case "D":
                                case "DD":
                                case "DDD":
                                case "DDDD":
                                case "S":
                                case "SS":
                                case "T":
                                case "TT":
                                    // Upper-case forms are lowered first, so "YYYY" formats as
                                    // "yyyy" and "DD" as the day of month; M and H never get here,
                                    // since they sit in the group above with their own meaning.
                                    runstamp += time.ToString(folderToken.Token.ToLower() + " ").TrimEnd(' ');
                                    break;
                                case "JJJ":
                                case "jjj":
                                    // Day of the year as an unpadded number, e.g. the fifth day of
                                    // the year appends "5".
                                    runstamp += time.DayOfYear;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (!String.IsNullOrEmpty(folderToken.StaticValue))
                        {
                            runstamp += folderToken.StaticValue;
                        }
                    }
                }
            }
            catch (Exception)
            { }

            return runstamp;
        }
    }
}
