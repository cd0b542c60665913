/*
 * Declares the product editions, numbered Trial 0, Community 1, Professional 2.
 */
using System.Security.Cryptography;

using EnvDTE80;


namespace SolroFen.Common.Security
{
	public enum ProductEdition
	{
		Trial = 0,
		Community,
		Professional
	}
}
