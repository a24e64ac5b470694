/*
 * Possible results of a genuineness check, with separate VM and internet failures.
 */
namespace wyDay.TurboActivate {
	public enum IsGenuineResult {
		Genuine,
		GenuineFeaturesChanged,
		NotGenuine,
		NotGenuineInVM,
		InternetError
	}
}
