// Stand-in for Google's licence verification library: the app imports its namespace and calls nothing
// in it, so it holds nothing that could check or grant a licence.
namespace LicenseVerificationLibrary
{
	class Placeholder { }
}
