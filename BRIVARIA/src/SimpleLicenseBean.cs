/*
 * Holds the decoded fields of one license in readonly fields and exposes them through ILicense.
 * The constructor takes every value at once and stores it unchanged, and each getter returns its
 * stored value. ToString renders all fields as a multi-line summary for display or logging.
 */
using System;
using System.Text;
using BRIVARIA.exceptions;

namespace BRIVARIA
{
    public class SimpleLicenseBean : ILicense
    {
        private readonly String LICENSE;
        private readonly int APPID;
        private readonly String PERMISSION;
        private readonly System.DateTime CREATION;
        private readonly System.DateTime START;
        private readonly System.DateTime EXPIRATION;
        private readonly String HARDWAREID;
        private readonly int LICENSENUMBER;
        /// <summary>
        /// Stored as the caller's array reference, with no copy made.
        /// </summary>
        private readonly bool[] PARAMETER;
        private readonly int _numberOfUsers;
        private readonly int _publicationVersion;

        /// <summary>
        /// Does no validation, so null strings or a null parameter array are accepted and stored as
        /// given.
        /// </summary>
        public SimpleLicenseBean(String license, int appId, String permission,
            System.DateTime creation, System.DateTime start,
            System.DateTime expiration, String hardwareId, int licenseNumber, bool[] parameter, int numberOfUsers, int publicationVersion)
        {
            LICENSE = license;
            APPID = appId;
            PERMISSION = permission;
            CREATION = creation;
            START = start;
            EXPIRATION = expiration;
            HARDWAREID = hardwareId;
            LICENSENUMBER = licenseNumber;
            PARAMETER = parameter;
            _numberOfUsers = numberOfUsers;
            _publicationVersion = publicationVersion;
        }

        public String getLicenseString()
        {
            return LICENSE;
        }


        public String getHardwareId()
        {
            return HARDWAREID;
        }

        public int getApplicationId()
        {
            return APPID;
        }

        public int getNumberOfUsers()
        {
            return _numberOfUsers;
        }

        public System.DateTime getCreationDate()
        {
            return CREATION;
        }

        public System.DateTime getStartDate()
        {
            return START;
        }

        public System.DateTime getExpirationDate()
        {
            return EXPIRATION;
        }

        public int getLicenseNumber()
        {
            return LICENSENUMBER;
        }

        public int getPublicationVersion()
        {
            return _publicationVersion;
        }

        /// <summary>
        /// Returns the stored array itself, so writing to it changes what later calls and ToString
        /// see.
        /// </summary>
        public bool[] getLicenseParameter()
        {
            return PARAMETER;
        }

        public String getAuthorizationString()
        {
            return PERMISSION;
        }

        /// <summary>
        /// Every field after the first starts on a new line prefixed by "/". Dates use DateTime's
        /// default string form for the current culture.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bob = new StringBuilder();
            bob.Append("License String:").Append(getLicenseString());
            bob.Append(" \n/ Application ID: ").Append(getApplicationId());
            bob.Append(" \n/ Permission String: ").Append(getAuthorizationString());
            bob.Append(" \n/ Creation Date: ").Append(getCreationDate());
            bob.Append(" \n/ Start Date: ").Append(getStartDate());
            bob.Append(" \n/ Expiration Date: ").Append(getExpirationDate());
            bob.Append(" \n/ Hardware ID: ").Append(getHardwareId());
            bob.Append(" \n/ License Number: ").Append(getLicenseNumber());
            bob.Append(" \n/ Parameter Bits: \"");
            bool[] parameter = getLicenseParameter();
            // Writes the parameter bits as a digit string. For example, {true, false, true}
            // appends 101. Reading Length means a null array throws NullReferenceException here.
            for (int i = 0; i < parameter.Length; ++i)
            {
                bob.Append(parameter[i] ? "1" : "0");
            }
            bob.Append("\n/");
            bob.Append(" \n/ Number of Users: ").Append(getNumberOfUsers());
            bob.Append(" \n/ Publication Version: ").Append(getPublicationVersion());
            return bob.ToString();
        }
    }
}
