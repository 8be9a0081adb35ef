using System;

namespace BRIVARIA
{
    public interface ILicense
    {
        String getLicenseString();

        /// <summary>
        /// Hardware-ID the License is bound to.
        /// </summary>
        String getHardwareId();

        /// <summary>
        /// Application-ID the License is bound to.
        /// </summary>
        int getApplicationId();

        /// <summary>
        /// Number-of-users the License is bound to.
        /// </summary>
        int getNumberOfUsers();

        /// <summary>
        /// Creation-Date of the License.
        /// </summary>
        DateTime getCreationDate();

        /// <summary>
        /// Start-Date of the License.
        /// </summary>
        DateTime getStartDate();

        /// <summary>
        /// Expiration-Date of the License.
        /// </summary>
        DateTime getExpirationDate();

        /// <summary>
        /// Security-Number of the License.
        /// </summary>
        int getLicenseNumber();

        /// <summary>
        /// Publication-Version of the License.
        /// </summary>
        int getPublicationVersion();

        /// <summary>
        /// Parameter Bits of the License.
        /// </summary>
        bool[] getLicenseParameter();


        /// <summary>
        /// Permission String of the License.
        /// </summary>
        String getAuthorizationString();
    }
}
