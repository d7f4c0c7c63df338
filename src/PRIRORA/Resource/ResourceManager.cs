/*
 * Loads the prefabs, sprites and spritesheets in three ID ranges set by a subclass, spread over
 * several frames, and caches them in dictionaries that the subclass supplies. _Initialize checks
 * each range against its path dictionary and starts the prefab phase. From then on, each _Update
 * either loads IDs until the per-frame time budget runs out (LOAD) or destroys the GameObjects
 * made for what was just loaded (DESTROY). The phases run prefab, sprite, spritesheet, then DONE,
 * which is what _HasInitialized reports. After that, GetResource reads from the filled
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PRIRORA.Resource
{
	/***********************************************************************
	 * This class loads Prefabs and Sprites/Spritesheets once and keeps a list of
	 * instances of the loaded resources to destroy right after they have been loaded.
	 ***********************************************************************/
	public abstract class ResourceManager : Manager
	{
		/// <summary>
		/// Per-frame budget of 1/60 s (about 16.7 ms), measured from m_startTime, which _Update
		/// sets at the start of every call.
		/// </summary>
		private const float TARGET_FRAMERATE = 60;
		private const float LOAD_TIME_PER_FRAME = 1.0f / TARGET_FRAMERATE;

		/// <summary>
		/// NONE is the default before _Initialize; in that phase _Update does nothing, because
		/// m_loadState is also NONE.
		/// </summary>
		enum LoadPhase
		{
			NONE,
			PREFAB,
			SPRITE,
			SPRITESHEET,
			DONE,
		}
		/// <summary>
		/// LOAD and DESTROY alternate, so each loading frame is followed by a frame that destroys
		/// that batch's instances.
		/// </summary>
		enum LoadState
		{
			NONE,
			LOAD,
			DESTROY,
		}

		private float m_startTime;
		/// <summary>
		/// Next integer ID to load in the current phase; m_endIndex is the exclusive upper bound,
		/// and both are reset by each _Start...Load method.
		/// </summary>
		private int m_loadIndex;
		private int m_endIndex;
		private LoadPhase m_loadPhase;
		private LoadState m_loadState;
		/// <summary>
		/// GameObjects made during the current batch, which live only until the next DESTROY frame.
		/// </summary>
		private List<GameObject> m_loadedResourceList;

		// Editor variables
		protected PrefabID m_startPrefabID = PrefabID.Size;
		/// <summary>
		/// Size on both ends means no prefab range: the count check is skipped, and the load loop
		/// runs zero times because it starts at Size + 1.
		/// </summary>
		protected PrefabID m_endPrefabID = PrefabID.Size;

		protected SpriteID m_startSpriteID = SpriteID.Size;
		protected SpriteID m_endSpriteID = SpriteID.Size;

		/// <summary>
		/// These have no initializer, so the enum's default value on both ends plays the role Size
		/// plays for prefabs and sprites.
		/// </summary>
		protected SpritesheetID m_startSpritesheetID;
		protected SpritesheetID m_endSpritesheetID;

		/// <summary>
		/// The ID-to-object dictionaries are written by the update methods; the path dictionaries
		/// are only read.
		/// </summary>
		public abstract ResourcePack GetResourcePack();
		protected abstract Dictionary<PrefabID, GameObject> GetPrefabDictionary();
		protected abstract Dictionary<PrefabID, string> GetPrefabPathDictionary();
		protected abstract Dictionary<SpriteID, Sprite> GetSpriteDictionary();
		protected abstract Dictionary<SpriteID, string> GetSpritePathDictionary();
		protected abstract Dictionary<SpritesheetID, Sprite[]> GetSpritesheetDictionary();
		protected abstract Dictionary<SpritesheetID, string> GetSpritesheetPathDictionary();

		/// <summary>
		/// Runs the count checks before the first phase starts; it only logs on mismatch and does
		/// not stop loading.
		/// </summary>
		protected sealed override void _Initialize(params object[] param)
		{
			// Check if already initialized
			if (HasInitialized())
			{
				return;
			}

			// Intialize variables
			m_loadedResourceList = new List<GameObject>();

			// Make sure all Prefab resources within range are initialized
			if (m_startPrefabID != PrefabID.Size || m_endPrefabID != PrefabID.Size)
			{
				Dictionary<PrefabID, string> dict = GetPrefabPathDictionary();
				// Both range ends are exclusive, so start 0 and end 5 give diff 4, and the path
				// dictionary must then hold exactly 4 entries; a null dictionary is accepted only
				// when diff is 0.
				int diff = ((int)m_endPrefabID - (int)m_startPrefabID - 1);
				if (dict != null)
				{
					if (diff != dict.Count)
					{
						Debug.LogError("Inconsistent Prefab Path Count");
					}
				}
				else if (diff != 0)
				{
					Debug.LogError("Inconsistent Prefab Path Count");
				}
			}

			// Make sure all Sprite resources within range are initialized
			if (m_startSpriteID != SpriteID.Size || m_endSpriteID != SpriteID.Size)
			{
				Dictionary<SpriteID, string> dict = GetSpritePathDictionary();
				int diff = ((int)m_endSpriteID - (int)m_startSpriteID - 1);
				if (dict != null)
				{
					if (diff != dict.Count)
					{
						Debug.LogError("Inconsistent Sprite Path Count");
					}
				}
				else if (diff != 0)
				{
					Debug.LogError("Inconsistent Sprite Path Count");
				}
			}

			// Make sure all Spritesheet resources within range are initialized
			if (m_startSpritesheetID != default(SpritesheetID) || m_endSpritesheetID != default(SpritesheetID))
			{
				Dictionary<SpritesheetID, string> dict = GetSpritesheetPathDictionary();
				int diff = ((int)m_endSpritesheetID - (int)m_startSpritesheetID - 1);
				if (dict != null)
				{
					if (diff != dict.Count)
					{
						Debug.LogError("Inconsistent Spritesheet Path Count");
					}
				}
				else if (diff != 0)
				{
					Debug.LogError("Inconsistent Spritesheet Path Count");
				}
			}

			// Start first load-phase
			_StartPrefabLoad();
		}
		/// <summary>
		/// Stays false through all three phases, until the spritesheet phase finishes.
		/// </summary>
		protected sealed override bool _HasInitialized()
		{
			return m_loadPhase == LoadPhase.DONE;
		}
		protected sealed override void _Update(float deltaTime)
		{
			if (m_loadPhase != LoadPhase.DONE)
			{
				// Resets the time budget that the active update method compares against.
				m_startTime = Time.realtimeSinceStartup;

				if (m_loadState == LoadState.LOAD)
				{
					switch (m_loadPhase)
					{
						case LoadPhase.PREFAB:
						{
							_UpdatePrefabLoad();
						}
						break;
						case LoadPhase.SPRITE:
						{
							_UpdateSpriteLoad();
						}
						break;
						case LoadPhase.SPRITESHEET:
						{
							_UpdateSpritesheetLoad();
						}
						break;
					}
				}
				else if (m_loadState == LoadState.DESTROY)
				{
					// Destroy all resources that have already been loaded
					_DestroyLoadedResources();

					// Check if still loading resources of current load phase
					if (m_loadIndex < m_endIndex)
					{
						// The last batch stopped on the time budget, so loading resumes at the
						// saved index in the same phase.
						m_loadState = LoadState.LOAD;
					}
					// Otherwise, continue to the next load phase
					else
					{
						// Each phase hands over to the next only after a DESTROY frame, so no
						// instances from the finished phase carry over.
						switch (m_loadPhase)
						{
							case LoadPhase.PREFAB:
							{
								_StartSpriteLoad();
							}
							break;
							case LoadPhase.SPRITE:
							{
								_StartSpritesheetLoad();
							}
							break;
							case LoadPhase.SPRITESHEET:
							{
								m_loadPhase = LoadPhase.DONE;
							}
							break;
						}
					}
				}
			}
		}
		private void _DestroyLoadedResources()
		{
			if (m_loadedResourceList != null)
			{
				for (int i = 0; i < m_loadedResourceList.Count; i++)
				{
					GameObject go = m_loadedResourceList[i];
					// Entries were never removed one by one, so the whole list is cleared after
					// the loop.
					_SafeDestroy(ref go);
				}
				m_loadedResourceList.Clear();
			}
		}

		// Prefab resource loading methods
		public PrefabID StartPrefabID { get { return m_startPrefabID; } }
		public PrefabID EndPrefabID { get { return m_endPrefabID; } }
		/// <summary>
		/// Each call makes a new instance of the cached prefab, owned by the caller; it returns
		/// null if the ID was never loaded.
		/// </summary>
		public GameObject GetResource(PrefabID id)
		{
			Dictionary<PrefabID, GameObject> dict = GetPrefabDictionary();
			GameObject instance = null;
			if (dict != null)
			{
				GameObject prefab = null;
				if (dict.TryGetValue(id, out prefab))
				{
					instance = GameObject.Instantiate(prefab) as GameObject;
				}
			}
			return instance;
		}
		private void _StartPrefabLoad()
		{
			m_loadPhase = LoadPhase.PREFAB;
			// The start ID itself is skipped: with start 2 and end 6, IDs 3, 4 and 5 are loaded.
			m_loadIndex = (int)m_startPrefabID + 1;
			m_endIndex = (int)m_endPrefabID;
			m_loadState = LoadState.LOAD;
		}
		private void _UpdatePrefabLoad()
		{
			Dictionary<PrefabID, GameObject> dict = GetPrefabDictionary();
			Dictionary<PrefabID, string> pathDict = GetPrefabPathDictionary();
			if (m_loadedResourceList != null)
			{
				if (dict != null && pathDict != null)
				{
					// Stops at the range end or on the time budget, whichever comes first; IDs
					// missing from the path dictionary, or whose Resources.Load returns null, are
					// passed over without a log.
					while (m_loadIndex < (int)m_endPrefabID)
					{
						string path = string.Empty;
						PrefabID id = (PrefabID)m_loadIndex;
						if (pathDict.TryGetValue(id, out path))
						{
							GameObject prefab = Resources.Load<GameObject>(path);
							if (prefab != null)
							{
								// The index only moves forward, so each ID is added at most once
								// per load.
								dict.Add(id, prefab);

								GameObject instance = GameObject.Instantiate(prefab) as GameObject;
								if (instance != null)
								{
									m_loadedResourceList.Add(instance);
								}
							}
						}

						float loadTime = Time.realtimeSinceStartup - m_startTime;
						if (loadTime >= LOAD_TIME_PER_FRAME)
						{
							// Advances before breaking so the next LOAD frame starts at the
							// following ID instead of repeating this one.
							m_loadIndex++;
							break;
						}
						m_loadIndex++;
					}
				}
				// Set even when the dictionaries are null and nothing loaded, so every LOAD frame
				// is followed by a DESTROY frame.
				m_loadState = LoadState.DESTROY;
			}
		}

		// Sprite resource loading methods
		public SpriteID StartSpriteID { get { return m_startSpriteID; } }
		public SpriteID EndSpriteID { get { return m_endSpriteID; } }
		/// <summary>
		/// Returns the cached Sprite itself, not a new object; null when the ID is absent.
		/// </summary>
		public Sprite GetResource(SpriteID id)
		{
			Dictionary<SpriteID, Sprite> dict = GetSpriteDictionary();
			Sprite sprite = null;
			if (dict != null)
			{
				dict.TryGetValue(id, out sprite);
			}
			return sprite;
		}
		private void _StartSpriteLoad()
		{
			m_loadPhase = LoadPhase.SPRITE;
			m_loadIndex = (int)m_startSpriteID + 1;
			m_endIndex = (int)m_endSpriteID;
			m_loadState = LoadState.LOAD;
		}
		private void _UpdateSpriteLoad()
		{
			Dictionary<SpriteID, Sprite> dict = GetSpriteDictionary();
			Dictionary<SpriteID, string> pathDict = GetSpritePathDictionary();
			if (m_loadedResourceList != null)
			{
				if (dict != null && pathDict != null)
				{
					while (m_loadIndex < (int)m_endSpriteID)
					{
						string path = string.Empty;
						SpriteID id = (SpriteID)m_loadIndex;
						if (pathDict.TryGetValue(id, out path))
						{
							Sprite sprite = Resources.Load<Sprite>(path);
							if (sprite != null)
							{
								dict.Add(id, sprite);

								GameObject instance = _InstantiateSprite(sprite);
								if (instance != null)
								{
									m_loadedResourceList.Add(instance);
								}
							}
						}

						float loadTime = Time.realtimeSinceStartup - m_startTime;
						if (loadTime >= LOAD_TIME_PER_FRAME)
						{
							m_loadIndex++;
							break;
						}
						m_loadIndex++;
					}
				}
				m_loadState = LoadState.DESTROY;
			}
		}

		// Spritesheet resource loading methods
		public SpritesheetID StartSpritesheetID { get { return m_startSpritesheetID; } }
		public SpritesheetID EndSpritesheetID { get { return m_endSpritesheetID; } }
		/// <summary>
		/// Returns the cached array itself, so changes to its elements affect every later caller.
		/// </summary>
		public Sprite[] GetResource(SpritesheetID id)
		{
			Dictionary<SpritesheetID, Sprite[]> dict = GetSpritesheetDictionary();
			Sprite[] sprites = null;
			if (dict != null)
			{
				dict.TryGetValue(id, out sprites);
			}
			return sprites;
		}
		private void _StartSpritesheetLoad()
		{
			m_loadPhase = LoadPhase.SPRITESHEET;
			m_loadIndex = (int)m_startSpritesheetID + 1;
			m_endIndex = (int)m_endSpritesheetID;
			m_loadState = LoadState.LOAD;
		}
		private void _UpdateSpritesheetLoad()
		{
			Dictionary<SpritesheetID, Sprite[]> dict = GetSpritesheetDictionary();
			Dictionary<SpritesheetID, string> pathDict = GetSpritesheetPathDictionary();
			if (m_loadedResourceList != null)
			{
				if (dict != null && pathDict != null)
				{
					while (m_loadIndex < (int)m_endSpritesheetID)
					{
						string path = string.Empty;
						SpritesheetID id = (SpritesheetID)m_loadIndex;
						if (pathDict.TryGetValue(id, out path))
						{
							// LoadAll returns every Sprite under the path, for example each slice
							// of a sliced texture.
							Sprite[] sprites = Resources.LoadAll<Sprite>(path);
							if (sprites != null)
							{
								dict.Add(id, sprites);

								// Every non-null sprite of the sheet gets its own temporary
								// renderer object.
								for (uint i = 0; i < sprites.Length; i++)
								{
									Sprite sprite = sprites[i];
									if (sprite != null)
									{
										GameObject instance = _InstantiateSprite(sprite);
										if (instance != null)
										{
											m_loadedResourceList.Add(instance);
										}
									}
								}
							}
						}

						float loadTime = Time.realtimeSinceStartup - m_startTime;
						if (loadTime >= LOAD_TIME_PER_FRAME)
						{
							m_loadIndex++;
							break;
						}
						m_loadIndex++;
					}
				}
				m_loadState = LoadState.DESTROY;
			}
		}

		private void _SafeDestroy(ref GameObject gameObj)
		{
			if (gameObj != null)
			{
				// Unity's Destroy takes effect at the end of the current frame, not immediately.
				GameObject.Destroy(gameObj);
			}
		}
		private GameObject _InstantiateSprite(Sprite sprite)
		{
			// Named after the sprite; its SpriteRenderer shows that sprite.
			GameObject go = new GameObject(sprite.ToString());
			if (go != null)
			{
				SpriteRenderer rdr = go.AddComponent<SpriteRenderer>();
				rdr.sprite = sprite;
			}
			return go;
		}
	}
}
