/*
 * Contract for named, tagged objects with an id, a lifecycle state read through State, Initialized
 * and Uninitialized, and the calls Initialize, Uninitialize, Kill and an Update that takes a float
 * delta.
 */
using System;


namespace Cafe.Core
{
	public interface IObject
	{
		Object.ObjectID			ObjectId							{ get; set; }
		string					Name								{ get; set; }
		string					FullName							{ get; set; }
		string					Tag									{ get; set; }

		Object.ObjectState		State								{ get; }
		bool					Initialized							{ get; }
		bool					Uninitialized						{ get; }
		bool					PendingKill							{ get; set; }

		void					Kill();
		void					Initialize();
		void					Uninitialize();
		void					Update( float delta );
	}
}
