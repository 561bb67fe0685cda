/*
 * Scrambles an 11-character excerpt of a code by inserting the four digits of a month-and-day key,
 * and Decrypt removes them again. Both sides must build the key from the same date, or the wrong
 * characters are removed.
 */
using System;

namespace CentralServer.Utils
{
    public class OneDayCrypt
    {
        private DateTime _date;
        private string _day;
        
        public OneDayCrypt(DateTime? date)
        {
            this._date = date ?? DateTime.Now;
            _day = String.Format("{0:D2}{1:D2}", _date.Month, _date.Day);
        }

        public string Crypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText) || plainText.Length < 11)
            {
                return string.Empty;
            }
            string result = plainText.Substring(0, 5) + plainText.Substring(plainText.Length - 6, 6);
            for (int i = 0; i < 4; i++)
            {
                // Each key digit is inserted that many places from the end. For key "0305", eleven
                // characters become fifteen: '0' is appended, '3' goes in at 9, '0' is appended,
                // then '5' goes in at 9. Decrypt removes them in reverse, giving back only the
                // 11-character excerpt.
                result = result.Insert(result.Length - Convert.ToInt32(_day.Substring(i, 1)) , _day[i].ToString());
            }
            return result;
        }

        public string Decrypt(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted) || encrypted.Length < 15)
            {
                return string.Empty;
            }
            string result = encrypted;
            for (int i = 3; i >= 0; i--)
            {
                result = result.Remove(result.Length - Convert.ToInt32(_day.Substring(i, 1)) - 1, 1);
            }
            return result;
        }
    }
}
