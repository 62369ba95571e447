/*
 * Loader contract that starts scene or level loads by integer id and reports their progress and
 * completion.
 */
namespace Cafe
{
	public interface ISceneLoader
	{
		bool				InLoading							{ get; }
		float				Percent								{ get; }
		bool				Completed							{ get; }

		bool				LoadScene( int sceneId );
		bool				LoadLevel( int levelId );
	}
}
