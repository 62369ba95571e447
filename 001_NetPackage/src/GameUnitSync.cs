/*
 * Makes a unit follow positions received for it over the network. Patch queues track points in a
 * ring buffer. Update, called each frame, drives the unit toward the top point through a state
 * machine kept on that point: walk to its location, then to its prediction, rotate to its yaw,
 * then complete or give way to the next point. Distance and time thresholds from the shared
 * Config.Current decide when to teleport, skip points or drop a backlog. Pause and Go gate Update,
 * and points keep queuing while it is paused.
 */
using System;
using Cafe.Core;

namespace Cafe
{
	public class GameUnitSync
	{
		/// <summary>
		/// Tuning values for track following: distances are compared against lengths of Vector2
		/// differences, and WalkTimeOut against seconds summed from deltaSeconds.
		/// </summary>
		public class Config
		{
			public float WalkLocationTolerance
			{
				get;
				set;
			}

			public float WalkLocationFarToDrag
			{
				get;
				set;
			}

			public float WalkPredictionTolerance
			{
				get;
				set;
			}

			public float WalkTimeOut;
			public static readonly Config Default = new Config()
													{
														WalkLocationTolerance = 0.1f,
														WalkLocationFarToDrag = 4.0f,
														WalkPredictionTolerance = 0.00f,
														WalkTimeOut = 1.5f
													};

			/// <summary>
			/// Static and shared by every GameUnitSync; built by copying each Default value, so
			/// changing Current at run time leaves Default intact for a reset.
			/// </summary>
			public static Config Current = new Config()
											 {
												 WalkLocationTolerance = Default.WalkLocationTolerance,
												 WalkLocationFarToDrag = Default.WalkLocationFarToDrag,
												 WalkPredictionTolerance = Default.WalkPredictionTolerance,
												 WalkTimeOut = Default.WalkTimeOut
											 };
		}

		public class Track
		{
			public enum TrackAct
			{
				TrackAct_None,
				TrackAct_Stand,
				TrackAct_Walk,
				TrackAct_Adjust,
				TrackActMax,
			}
			public enum TrackState
			{
				TrackState_None,
				TrackState_WalkToLocation,
				TrackState_WaitToLocation,

				TrackState_WalkToPrediction,
				TrackState_WaitToPrediction,

				TrackState_Rotator,

				TrackState_Adjust,
				TrackState_Completed,

				TrackStateMax,
			}
			/// <summary>
			/// State and TrackSeconds are not received data but progress that Update writes into
			/// the point while it sits at the top of the track.
			/// </summary>
			public class Point
			{
				public double TimeFlg
				{
					get;
					set;
				}

				public TrackAct Act
				{
					get;
					set;
				}

				public TrackState State
				{
					get;
					set;
				}

				public Vector2 Location
				{
					get;
					set;
				}

				public Vector2 Prediction
				{
					get;
					set;
				}

				public uint Yaw
				{
					get;
					set;
				}

				public float Speed
				{
					get;
					set;
				}

				public float TrackSeconds
				{
					get;
					set;
				}

				public Point()
				{
					TimeFlg = 0;
					Act = TrackAct.TrackAct_None;
					State = TrackState.TrackState_None;
					Location = (new Vector2());
					Prediction = (new Vector2());
					Yaw = 0;
					Speed = 0;
					TrackSeconds = 0;
				}

				public Point(Point other)
				{
					TimeFlg = other.TimeFlg;
					Act = other.Act;
					State = other.State;
					Location = other.Location.Clone();
					Prediction = other.Prediction.Clone();
					Yaw = other.Yaw;
					Speed = other.Speed;
					TrackSeconds = other.TrackSeconds;
				}
			}

			RingBuffer<Point> _points = new RingBuffer<Point>(60);
			public int Num
			{
				get
				{
					return _points.Length;
				}
			}

			public void Clear()
			{
				_points.Clear();
			}

			public int Push(Point pt)
			{
				_points.Push(pt);
				return _points.Length;
			}

			public void Pop(int count = 1)
			{
				_points.Pop(count);
			}

			public Point Top
			{
				get
				{
					return _points.At(0);
				}
			}

			public Point End
			{
				get
				{
					return _points.Empty ? null : _points.At(_points.Length - 1);
				}
			}

			public Point GetPoint(int i)
			{
				return _points.At(i);
			}

			/// <summary>
			/// Remaining path length: start to the first point, plus each segment between
			/// neighbouring points, plus the last point's overshoot from its location to its
			/// prediction. Start (0,0), points (3,4) and (3,8), and last prediction (3,9) give 5 +
			/// 4 + 1 = 10; an empty track gives 0.
			/// </summary>
			public float GetTrackLen(Vector2 start)
			{
				float l = 0.0f;

				if (!_points.Empty)
				{
					var pt = _points.At(0);
					int i = 0;
					l = (pt.Location - start).length;
					for (i = 1; i < _points.Length; i++)
					{
						l += (_points.At(i).Location - _points.At(i - 1).Location).length;
					}

					var end = End;
					if (end != null)
					{
						l += (end.Prediction - end.Location).length;
					}
				}

				return l;
			}

			static readonly string[] _actNames = {
										   "TrackAct_None",
										   "TrackAct_Stand",
										   "TrackAct_Walk",
										   "TrackAct_Adjust",
										   "TrackActMax",

									  };

			static readonly string[] _stateNames = {
														 "TrackState_None",
														 "TrackState_WalkToLocation",
														 "TrackState_WaitToLocation",

														 "TrackState_WalkToPrediction" ,
														 "TrackState_WaitToPrediction",

														 "TrackState_Rotator",

														 "TrackState_Adjust",
														 "TrackState_Completed",
														 "TrackActMax",
													};

			public static string GetTrackActName(TrackAct act)
			{
				int v = (int)(act);
				return v >= _actNames.Length ? _actNames[_actNames.Length - 1] : _actNames[v];
			}

			public static string GetTrackStateName(TrackState sta)
			{
				int v = (int)(sta);
				return v >= _stateNames.Length ? _stateNames[_stateNames.Length - 1] : _stateNames[v];
			}

		};



		protected class SyncPoint : Track.Point
		{
			public enum cf
			{
				WalktoTrackLocation = 0,
				WalktoTrackPrediction,
			}

			public cf CurState = cf.WalktoTrackLocation;
		};

		private GameUnit _curObj;
		private SyncPoint _curSyn = new SyncPoint();
		private Track _patchTrack = new Track();
		/// <summary>
		/// Set by the constructor, Go and Pause; Update does nothing while it is false.
		/// </summary>
		private bool _runing = false;
		public GameUnitSync(GameUnit owner)
		{
			_curObj = owner;
			_runing = true;
		}

		public Track Tracker
		{
			get
			{
				return _patchTrack;
			}
		}

		public GameUnit CurrentUnit
		{
			get { return _curObj; }
		}

		public void Go()
		{
			_runing = true;
		}
		public void Pause()
		{
			_runing = false;
		}

		public bool Paused
		{
			get { return !_runing; }
		}

		/// <summary>
		/// Drops every queued point and, when the unit has an entity, breaks its current move so it
		/// does not keep walking toward a discarded target.
		/// </summary>
		public void Clear()
		{
			_patchTrack.Clear();
			var entity = _curObj.Entity;
			if (entity != null)
			{
				entity.BreakMove();
			}
		}

		public Track.Point EndPoint
		{
			get
			{
				return _patchTrack.End;
			}
		}

		/// <summary>
		/// For a walk point more than 0.09 from the newest queued location, the prediction is
		/// replaced by the location, so the unit stops there rather than running past it; newest
		/// (0,0) and new (0.3,0) give 0.3, which is over 0.09. A point arriving in TrackState_None
		/// starts Update's full sequence.
		/// </summary>
		public void Patch(Track.Point pt)
		{
			if (pt.Act == Track.TrackAct.TrackAct_Walk && _patchTrack.Num > 0)
			{
				if ((pt.Location - _patchTrack.End.Location).length > 0.09f)
				{
					pt.Prediction = pt.Location;
				}
			}

			_patchTrack.Push(pt);
		}

		public Track.Point GetCurrentSync()
		{
			return _patchTrack.Top;
		}

		/// <summary>
		/// Returns a speed never below the input, raised when the remaining distance is long. Below
		/// 2 with more than 10 to go, it becomes distance / 1.2, so speed 1 with 12 to go gives 10.
		/// Otherwise, above 0.5, step = distance / speed, and if step is over 0.5 the speed is
		/// multiplied by 1.06 to the power step squared: speed 3 with 3 to go gives 3.18. A speed
		/// of 0.5 or less with at most 10 to go comes back unchanged.
		/// </summary>
		public static float AdjustWalkSpeed(float speed, float farwalk)
		{
			float adjusted = speed;
			if (adjusted < 2.0f && farwalk > 10.0f)
			{
				adjusted = farwalk / 1.2f;
			}
			else if (adjusted > 0.5f)
			{
				float step = farwalk / adjusted;
				if (step > 0.5f)
				{
					adjusted = adjusted * (float)Math.Pow(1.06, step * step);
				}
			}

			return (adjusted > speed ? adjusted : speed);
		}

		public void sync_log(String format, params object[] args)
		{
		}

		/// <summary>
		/// Advances following by one frame; nothing happens while paused, without a unit, or when
		/// Top is null. Without an entity, the unit is snapped to the top point's location and yaw
		/// and that point is popped, one per call. Otherwise the top point's State picks one step,
		/// which either pops the point when newer ones wait or moves it to its next state, so one
		/// point can span several frames.
		/// </summary>
		public virtual void Update(float deltaSeconds)
		{
			if (_runing && _curObj != null)
			{
				float farwalk = _patchTrack.GetTrackLen(_curObj.Pos);

				Track.Point pt = _patchTrack.Top;

				if (pt != null)
				{
					if (_curObj.Entity == null)
					{
						_curObj.SetPos(pt.Location);
						_curObj.SetYaw(pt.Yaw);
						_patchTrack.Pop();
					}
					else
					{

						switch (pt.State)
						{
							case Track.TrackState.TrackState_None:
								{
									pt.State = Track.TrackState.TrackState_WalkToLocation;
									pt.TrackSeconds = 0;
									sync_log("<begin> left {0} points, far = {1}", _patchTrack.Num, farwalk);
									goto case Track.TrackState.TrackState_WalkToLocation;
								}
							case Track.TrackState.TrackState_WalkToLocation:
								{
									var dragdiff = _curObj.Pos - pt.Location;
									var drag = dragdiff.length;
									// Farther than WalkLocationFarToDrag (4 by default), the unit
									// is teleported onto the location instead of walked, and goes
									// on to the prediction.
									if (drag > Config.Current.WalkLocationFarToDrag)
									{
										_curObj.SetPos(pt.Location);
										pt.State = Track.TrackState.TrackState_WalkToPrediction;
										sync_log("<walk to location> far to drag, go prediction");
									}
									else if (drag < Config.Current.WalkLocationTolerance)
									{
										// Within WalkLocationTolerance, a point with later points
										// queued is simply discarded; only the last queued point
										// goes on to its prediction.
										if (_patchTrack.Num > 1)
										{
											sync_log("<walk to location> in tolerance, pop for next point");
											_patchTrack.Pop();
											break;
										}
										pt.State = Track.TrackState.TrackState_WalkToPrediction;

										sync_log("<walk to location> in tolerance, go prediction");
									}
									else
									{
										var offset = pt.Location - _curObj.Pos;
										float walkspeed = _curObj.MoveSpeed;
										walkspeed = walkspeed < pt.Speed ? pt.Speed : walkspeed;
										sync_log("<walk to location> walk {0},{1},{2} ", walkspeed, offset.length, farwalk);
										_curObj.WalkTo(pt.Location.x, pt.Location.y, walkspeed);
										pt.State = Track.TrackState.TrackState_WaitToLocation;
									}
									pt.TrackSeconds += deltaSeconds;
									// Give up after WalkTimeOut seconds on this point, or at once
									// when more than 5 points are queued: pop Num - 1 points to
									// catch up, or, with no other point, snap the unit in Adjust.
									if (pt.TrackSeconds > Config.Current.WalkTimeOut || _patchTrack.Num > 5)
									{
										if (_patchTrack.Num > 1)
										{
											_patchTrack.Pop(_patchTrack.Num - 1);
											sync_log("<walk to location> timeout, pop num-1 ");
										}
										else
										{
											pt.State = Track.TrackState.TrackState_Adjust;
											sync_log("<walk to location> no other trackpoints, adjust it ");
										}
										break;
									}
								}
								break;
							case Track.TrackState.TrackState_WaitToLocation:
								{
									var drag = 0.0f;


									var dragdiff = _curObj.Pos - pt.Location;
									drag = dragdiff.length;
									// Arrival is checked each frame while the walk command runs;
									// here only the timeout cuts waiting short, not the size of
									// the backlog.
									if (drag < Config.Current.WalkLocationTolerance)
									{
										if (_patchTrack.Num > 1)
										{
											sync_log("<wait to location> in tolerance, pop for next point");
											_patchTrack.Pop();
											break;
										}
										pt.State = Track.TrackState.TrackState_WalkToPrediction;
										sync_log("<wait to location> in tolerance, go prediction");
									}
									pt.TrackSeconds += deltaSeconds;
									if (pt.TrackSeconds > Config.Current.WalkTimeOut)
									{
										if (_patchTrack.Num > 1)
										{
											sync_log("<wait to location> timeout, pop num-1");
											_patchTrack.Pop(_patchTrack.Num - 1);
											break;
										}
										else
										{
											pt.State = Track.TrackState.TrackState_Adjust;
											sync_log("<wait to location> timeout, adjust it");
										}
									}
								}
								break;

							case Track.TrackState.TrackState_WalkToPrediction:
								{
									var diff = 0.0f;
									var bCompleted = Utility.check_bit(CurrentUnit.Entity.gameUnit.Attr.State, 7);
									if (_patchTrack.Num > 1 || bCompleted)
									{
										sync_log("<walk to prdection> pop for next point");
										_patchTrack.Pop();
										break;
									}
									else
									{

										var dragdiff = _curObj.Pos - pt.Prediction;
										diff = dragdiff.length;
										// With the default WalkPredictionTolerance of 0, no length
										// is below it, so under the defaults this leg ends only by
										// timeout or by a newer point arriving.
										if (diff < Config.Current.WalkPredictionTolerance)
										{
											pt.State = Track.TrackState.TrackState_Rotator;
											sync_log("<walk to prdection> in tolerance, go rotator");
										}
										else
										{
											var offset = pt.Prediction - _curObj.Pos;
											float walkspeed = _curObj.MoveSpeed;
											walkspeed = walkspeed < pt.Speed ? pt.Speed : walkspeed;
											sync_log("<walk to prdection> walk {0},{1}", walkspeed, offset.length);
											_curObj.WalkTo(pt.Prediction.x, pt.Prediction.y, walkspeed);
											pt.State = Track.TrackState.TrackState_WaitToPrediction;
										}
									}

									// TrackSeconds is never reset between legs, so WalkTimeOut
									// bounds the point's total time, not each leg separately.
									pt.TrackSeconds += deltaSeconds;
									if (pt.TrackSeconds > Config.Current.WalkTimeOut)
									{
										pt.State = Track.TrackState.TrackState_Rotator;
										sync_log("<walk to prdection> timeout, go rotator");
									}
								}
								break;

							case Track.TrackState.TrackState_WaitToPrediction:
								{
									var drag = 0.0f;
									if (_patchTrack.Num > 1)
									{
										sync_log("<wait to prdection> pop for next point");
										_patchTrack.Pop();
										break;
									}
									else
									{
										var dragdiff = _curObj.Pos - pt.Prediction;
										drag = dragdiff.length;
										if (drag < Config.Current.WalkPredictionTolerance)
										{
											pt.State = Track.TrackState.TrackState_Rotator;
											sync_log("<wait to prdection> in tolerance, go rotator");
										}
									}

									pt.TrackSeconds += deltaSeconds;
									if (pt.TrackSeconds > Config.Current.WalkTimeOut)
									{
										pt.State = Track.TrackState.TrackState_Rotator;
										sync_log("<wait to prdection> timeout go rotator");
									}
								}
								break;

							case Track.TrackState.TrackState_Rotator:
								{
									if (_patchTrack.Num > 1)
									{
										sync_log("<rotator> pop for next point");
										_patchTrack.Pop();
									}
									else
									{
										_curObj.RotTo(pt.Yaw);
										pt.State = Track.TrackState.TrackState_Completed;
										sync_log("<rotator> go completed");
									}
								}
								break;

							// Fallback after a timeout on the location leg: place the unit exactly
							// on the point with its yaw and finish.
							case Track.TrackState.TrackState_Adjust:
								{
									_curObj.SetPos(pt.Location);
									_curObj.SetYaw(pt.Yaw);
									pt.State = Track.TrackState.TrackState_Completed;
									sync_log("<adjust> go completed");
								}
								break;
							case Track.TrackState.TrackState_Completed:
								{
									// The last point stays at the top after completion, so
									// WalkStop runs every frame until a newer point is patched in
									// and this one is popped.
									if (_patchTrack.Num > 1)
									{
										sync_log("<completed> pop for next point");
										_patchTrack.Pop();
									}
									else
									{
										_curObj.WalkStop();
									}
								}
								break;
						}
					}
				}
			}
		}
	};
}
