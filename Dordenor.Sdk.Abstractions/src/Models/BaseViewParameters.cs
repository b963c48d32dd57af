namespace Dordenor.Sdk.Abstractions.Models
{
	public class BaseViewParameters
	{
		public BaseViewParameters()
		{
		}

		public BaseViewParameters(string viewKey)
		{
			ViewKey = viewKey;
		}

		public BaseViewParameters(string viewKey, ViewNavigationType viewNavigationType) : this(viewKey)
		{
			ViewNavigationType = viewNavigationType;
		}

		public string ViewKey { get; set; }

		public ViewNavigationType ViewNavigationType { get; set; }

		/// <summary>
		/// Copies references only, so nested objects stay shared with the original; a derived
		/// instance copies as its own runtime type.
		/// </summary>
		public virtual BaseViewParameters ShallowCopy()
		{
			return MemberwiseClone() as BaseViewParameters;
		}

		/// <summary>
		/// This method is used to identify whether parameters argument is instance of custom parameters
		/// To do that correctly instance of <see cref="BaseViewParameters"/> must be cast to your custom instance type first
		/// If base parameters instalce is provided instead of custom ones then null will be returned
		/// </summary>
		/// <returns>Custom parameters if they were provided, null otherwise</returns>
		public virtual BaseViewParameters AsCustomParameters()
		{
			// A plain BaseViewParameters instance yields null; any derived type returns itself
			// unchanged.
			if (GetType().IsSubclassOf(typeof(BaseViewParameters)) == false)
			{
				return null;
			}

			return this;
		}
	}
}
