/*
 * Data holders describing a scrape mailer request: a session number, a merge folder and an action,
 * with separate classes per action carrying the file names each one needs.
 */
using System;

namespace RenneVo.AppspaceEditor
{
	public class ScrapeMailerInfo
	{
        public int Session { get; set; }
        public string MergeFolder { get; set; }
        public ScrapeMailerAction Action { get; set; }
	}

    public abstract class ScrapeMailerAction
    {
    }

    public class ScrapeMailerActionEditMerge
    {
        public string MergeFile { get; set; }
    }

    public class ScrapeMailerActionNew
    {
    }

    public class ScrapeMailerActionMailSend
    {
        public string MergeFile { get; set; }
        public string SnippetFile { get; set; }
        public string[] Attachments { get; set; }
    }
    /// <summary>
    /// MailEdit and MailSave reuse MailSend's MergeFile, SnippetFile and Attachments and add no
    /// members of their own.
    /// </summary>
    public class ScrapeMailerActionMailEdit : ScrapeMailerActionMailSend
    {
    }
    public class ScrapeMailerActionMailSave : ScrapeMailerActionMailSend
    {
    }


    public class ScrapeMailerActionClearPrompterCache
    {
    }

}
