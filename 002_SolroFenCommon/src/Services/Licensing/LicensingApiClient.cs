/*
 * Sends activation, deactivation and prolongation requests to the licensing service over a WCF
 * channel, and turns returned strings into ActivationKey2015 objects. Requests are sent as
 * checksummed strings. Every failure reaches callers as BizLogicException: server faults keep
 * their message, and other errors become a generic communication failure.
 */
using System;
using System.ServiceModel;
using SolroFen.Common.Exceptions;
using SolroFen.Common.Services.Licensing.Communication;
using SolroFen.Common.Utils.Serialization;


namespace SolroFen.Common.Services.Licensing
{
	public class LicensingApiClient : ClientBase<ILicensingApi>
	{
		public static ActivationKey2015 Activate(LicenseKey licenseKey, string email, string firstName, string lastName)
		{
			try
			{
				var client = new LicensingApiClient();
				
				string encryptedActivationKey;
				// The request also carries a freshly generated ticket built from this machine's
				// hardware key and SSMS version. The converted string is what goes to the channel,
				// not the object.
				client.Channel.Activate(new ToChecksumedStringConverter<ActivationRequest>().SaveToString(new ActivationRequest()
				{
					UserSystemTicket = UserSystemTicket.Generate(),
					LicenseKey = licenseKey,
					FirstName = firstName,
					LastName = lastName,
					Email = email,
				}), out encryptedActivationKey);

				client.Close();

				// A null or empty reply means no key came back, and the method returns null
				// instead of parsing.
				return string.IsNullOrEmpty(encryptedActivationKey) ? null : ActivationKey2015.FromString(encryptedActivationKey);
			}
			catch (BizLogicException)
			{
				// Rethrown unchanged so the general handler below does not rewrap it as a
				// communication failure.
				throw;
			}
			catch (FaultException<BizLogicFault> ex)
			{
				throw new BizLogicException(ex.Detail.Message);
			}
			catch (Exception ex)
			{
				throw new BizLogicException("Server communication failed.", ex);
			}
		}

		public static void Deactivate(ActivationKey2015 activationKey)
		{
			try
			{
				var client = new LicensingApiClient();
				client.Channel.Deactivate(new ToChecksumedStringConverter<DeactivationRequest>().SaveToString(new DeactivationRequest() { ActivationId = activationKey.Id }));
				client.Close();
			}
			catch (BizLogicException)
			{
				throw;
			}
			catch (FaultException<BizLogicFault> ex)
			{
				throw new BizLogicException(ex.Detail.Message);
			}
			catch (Exception ex)
			{
				throw new BizLogicException("Server communication failed.", ex);
			}
		}

		public static ActivationKey2015 CheckProlongation(ActivationKey2015 activationKey)
		{
			try
			{
				var client = new LicensingApiClient();
				string encryptedActivationKey = string.Empty;
				if (activationKey != null)
				{
					// With a null key no call is made, encryptedActivationKey stays empty, and
					// null is returned.
					client.Channel.CheckProlongation(activationKey.Id, out encryptedActivationKey);
				}
				client.Close();

				return string.IsNullOrEmpty(encryptedActivationKey) ? null : ActivationKey2015.FromString(encryptedActivationKey);
			}
			catch (BizLogicException)
			{
				throw;
			}
			catch (FaultException<BizLogicFault> ex)
			{
				throw new BizLogicException(ex.Detail.Message);
			}
			catch (Exception ex)
			{
				throw new BizLogicException("Server communication failed.", ex);
			}
		}


	}
}
