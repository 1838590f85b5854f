/// <summary>
/// Ad network identifiers with explicit numbering: EMPTY is -1, ADMOBINTERSTITIAL is 0, and no
/// member has value 1, 3 or 4.
/// </summary>
public enum AdNetwork {
		EMPTY = -1,

		ADMOBINTERSTITIAL,
		LEADBOLTINTERSTITIAL = 2,
		CHARTBOOST = 5,
		CHARTBOOSTMOREAPPS, 
		HEYZAP, 
		REVMOB, 
		ADCOLONY, 
		UNITYADS, 
		MOBILECORE
}
