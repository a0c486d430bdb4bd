namespace ZalvoVel
{
    /// <summary>
    /// Class that provides static methods for validating/extracting an email address.
    /// </summary>
    public class EMailHelper
    {
        /// <summary>
        /// Regex based on the allowable email address forms from RFC 2822,
        /// used to find email addresses within text.
        /// </summary>
        const string strRegex = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
        /// <summary>
        /// Compiled once and shared. The pattern is lowercase, so IgnoreCase is what lets it match
        /// uppercase addresses.
        /// </summary>
        static System.Text.RegularExpressions.Regex rex = 
            new System.Text.RegularExpressions.Regex(strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>
        /// Validates the specified email address.
        /// </summary>
        /// <param name="address">Email address to be validated.</param>
        /// <returns>
        /// <b>true</b> if this email address is well-formed; otherwise, <b>false</b>.
        /// </returns>
        public static bool ValidateAddress(string address)
        {
            try
            {
                // validate the email address.
                new System.Net.Mail.MailAddress(address);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Extracts email addresses from the specified text block.
        /// </summary>
        /// <param name="text">Text block to extract email addresses.</param>
        /// <returns>An array of the email addresses that was extracted from the specified text block.</returns>
        public static string[] ExtractAddresses(string text)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            // Each regex hit must also pass MailAddress parsing before it is returned. Duplicates
            // are kept in text order, and an empty text returns an empty array.
            for(System.Text.RegularExpressions.Match m = rex.Match(text); m.Success; m = m.NextMatch())
            {
                if (ValidateAddress(m.Value))
                {
                    list.Add(m.Value);
                }
            }
            return list.ToArray();
        }
    }
}
