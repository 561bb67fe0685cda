using System;
using System.Collections.Generic;
using log4net;

namespace CentralServer.Utils
{
    public class OneDayCrypt
    {
        DateTime _date;
        string _day;

        public OneDayCrypt( DateTime? date)
        {
            _date = date ?? DateTime.Now;
            _day = String.Format("{0:D2}{1:D2}", _date.Month, _date.Day);
        }

        public string Crypt(string plainText)
        {
            if (String.IsNullOrEmpty(plainText)  || plainText.Length < 11)   return string.Empty;

            string crypted = plainText.Substring(0,5) + plainText.Substring(plainText.Length -6, 6);

            for (int i = 0; i < 4; i++)
            {
                crypted = crypted.Insert(crypted.Length - Convert.ToInt32(_day.Substring(i,1)), _day[i].ToString() );
            }

            return crypted;
        }

        public string Decrypt(string encrypted)
        {

            if (String.IsNullOrEmpty(encrypted) || encrypted.Length < 15)   return string.Empty;
            
            string plainText = encrypted;

            for (int i = 3; i >= 0; i--)
            {
                plainText = plainText.Remove(plainText.Length - Convert.ToInt32(_day.Substring(i, 1)) - 1, 1);
            }

            return plainText;
        }
    }
}
