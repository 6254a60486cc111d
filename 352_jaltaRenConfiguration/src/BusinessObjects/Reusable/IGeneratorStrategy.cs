/*
 * Yields the next T; covariance lets an IGeneratorStrategy<string> stand in where one of object is
 * expected.
 */
namespace jaltaRen.Configuration.BusinessObjects.Reusable {
  public interface IGeneratorStrategy<out T> {
	  T GetNext();
  }
}
