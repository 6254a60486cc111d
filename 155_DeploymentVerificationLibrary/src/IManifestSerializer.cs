/*
 * Declares writing a Manifest to a file and reading it back.
 */
namespace DeploymentVerificationLibrary
{
    public interface IManifestSerializer
    {
        void Serialize(Manifest manifest, string pathToResultFile);
        Manifest DeSerialize(string pathToFile);
    }
}
