/*
 * Drives a horse viewing scene, in which one display entity is loaded for each horse the model
 * holds, plus one locked horse that comes next, and each entity sits under the child of
 * HorseSceneInfo with the same index. RequestPanelData starts the loads, IsPanelDataReady waits
 * for every load callback, and OnPanelShow then places the camera; OnPanelHide unloads the
 * entities and restores the saved depth-of-field settings. Swipes slide a camera target along the
 * track axis, pinches change the camera distance, and clicking a horse starts a zoom-in that
 * Update advances along curves. m_horseList, m_horsePositionList and the scene children all share
 * index i, and m_curLookAtPositionIndex selects among them.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.PostProcessing;
using UniCore;
using UnityEngine.PlayerLoop;


namespace SoltaDor
{
	public class HorseCtrl : BaseCtrl
	{
		/// <summary>
		/// When a guide is running, calls PlayNext with two fixed argument pairs before the panel
		/// closes.
		/// </summary>
		public void OnCloseClick()
		{
			if (Singleton<GuideManager>.Instance.isInGuide)
			{
				Singleton<GuideManager>.Instance.PlayNext(11, 14);
				Singleton<GuideManager>.Instance.PlayNext(10, 9);
			}

			ClosePanel();
		}

		/// <summary>
		/// Each subscription made here has a matching removal in DeInit; any handler added here
		/// must also be removed there, or it keeps firing after teardown.
		/// </summary>
		public override void Init()
		{
			base.Init();

			// m_panel is null if Panel is not a HorsePanel; the later uses of SceneName and
			// StartCoroutine rely on it.
			m_panel = Panel as HorsePanel;

			UniCore.TouchInput.OnTouchStart += OnTouchStart;
			UniCore.TouchInput.OnSwipe += OnSwipe;
			UniCore.TouchInput.OnPinch += OnPinch;

			Messenger<int>.AddListener((uint)MessengerEventDef.OnClickHorse, OnHorseClick);
			Messenger<int>.AddListener((uint)MessengerEventDef.OnHorseInfoChange, OnHorseInfoChange);
			Messenger.AddListener((uint)MessengerEventDef.HorsePreClick, OnHorsePreClick);
			Messenger.AddListener((uint)MessengerEventDef.HorseNextClick, OnHorseNextClick);
			Messenger.AddListener((uint)MessengerEventDef.CloseHorseInfo, OnCloseHorseInfo);

		}

		public override void DeInit()
		{
			base.DeInit();


			UniCore.TouchInput.OnTouchStart -= OnTouchStart;
			UniCore.TouchInput.OnSwipe -= OnSwipe;
			UniCore.TouchInput.OnPinch -= OnPinch;

			Messenger<int>.RemoveListener((uint)MessengerEventDef.OnClickHorse, OnHorseClick);
			Messenger<int>.RemoveListener((uint)MessengerEventDef.OnHorseInfoChange, OnHorseInfoChange);
			Messenger.RemoveListener((uint)MessengerEventDef.HorsePreClick, OnHorsePreClick);
			Messenger.RemoveListener((uint)MessengerEventDef.HorseNextClick, OnHorseNextClick);
			Messenger.RemoveListener((uint)MessengerEventDef.CloseHorseInfo, OnCloseHorseInfo);
		}

		/// <summary>
		/// Moves only if a later slot exists and that horse's isActivate is true; otherwise the
		/// click is ignored.
		/// </summary>
		private void OnHorseNextClick()
		{
			if (m_curLookAtPositionIndex >= m_horseList.Count - 1)
				return;

			ShowEntity tmp = m_horseList[m_curLookAtPositionIndex + 1];
			var interaction = tmp.gameObject.GetComponent<HorseInteraction>();
			if (!interaction.m_horse.isActivate)
				return;

			GoToHorse(m_curLookAtPositionIndex + 1);
		}

		/// <summary>
		/// Unlike the next button, this does not check activation, only the lower bound.
		/// </summary>
		private void OnHorsePreClick()
		{
			if (m_curLookAtPositionIndex <= 0)
				return;
			GoToHorse(m_curLookAtPositionIndex - 1);
		}

		private void GoToHorse(int idx)
		{
			ResetCurHorseRotation();
			SetCameraToHorse(idx, true, false);
			ShowEntity tmp = m_horseList[m_curLookAtPositionIndex];
			var interaction = tmp.gameObject.GetComponent<HorseInteraction>();
			if (interaction != null)
			{
				interaction.m_horseItem.OnItemClick();
			}

			HorseModel.Instance.CurShowHorse = tmp;
		}

		/// <summary>
		/// With zoomIn false, StartCameraTransition also glides the camera target from the horse
		/// back onto the track line.
		/// </summary>
		private void OnCloseHorseInfo()
		{
			ResetCurHorseRotation();

			StartCameraTransition(false);
		}

		/// <summary>
		/// Handles a horse that has just become activated. It finds the slot showing that sn whose
		/// stored horse was inactive while the model's copy is now active, and reloads that entity
		/// with uiModelSn (LoadHorseList used modelSn for inactive horses). It then plays the
		/// level-up act. Only the first matching slot is handled.
		/// </summary>
		private void OnHorseInfoChange(int horseSn)
		{
			msg.DHorse horse = HorseModel.Instance.GetHorse(horseSn);

			for (int i = 0; i < m_horseList.Count; ++i)
			{
				ShowEntity tmp = m_horseList[i];
				if (tmp == null)
					continue;
				var interaction = tmp.gameObject.GetComponent<HorseInteraction>();
				if (interaction != null && interaction.m_horse.horseSn == horseSn && !interaction.m_horse.isActivate && horse.isActivate)
				{
					// A per-iteration copy, because the load callback may run after the loop has
					// moved on.
					int index = i;
					ConfHorse horseConfig = ConfHorse.Get(horseSn);
					Transform parent = m_horseSceneInfo != null ? m_horseSceneInfo.transform.GetChild(i) : null;
					tmp.Init(horseConfig.uiModelSn, parent, (go) =>
					{
						HorseInteraction horseInteraction = go.GetComponent<HorseInteraction>();
						if (horseInteraction == null)
							horseInteraction = go.AddComponent<HorseInteraction>();
                        
						GameObject infoObject = UniCore.SceneUtils.FindChild(go, "t_info");
                        
						horseInteraction.Init(index, horse, infoObject);
						// The reloaded horse's item UI starts hidden; SetAllHorseItemActive(true)
						// shows it again.
						horseInteraction.m_horseItem.gameObject.SetActive(false);
					});
					tmp.PlayAct(GlobalParamConfig.playerLevelUpAct);
					break;
				}
			}
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);

			InitCameraAndHorsePosition();
		}

		/// <summary>
		/// Builds a placeholder for the locked horse shown after the owned ones, marked with
		/// unlockExp -1, which OnHorseClick tests. With no owned horses it takes the first config
		/// whose order is 1. Otherwise it uses the config next of the owned horse with the highest
		/// order, for example owned orders 1, 2, 3 with next 104 on order 3 gives sn 104. It
		/// returns null when no candidate exists.
		/// </summary>
		msg.DHorse GetNextHorse()
		{
			{
				List<msg.DHorse> dHorses = HorseModel.Instance.AllHorse;
				if (dHorses.Count == 0)
				{
					List<ConfHorse> confHorses = ConfHorse.array;
					for (int i = 0; i < confHorses.Count; ++i)
					{
						ConfHorse con = confHorses[i];
						if (con.order == 1)
						{
							msg.DHorse tmp = new msg.DHorse();
							tmp.horseSn = con.sn;
							tmp.unlockExp = -1;
							return tmp;
						}
					}
				}
				else
				{
					int tmpSn = 0;
					int tmpOrder = 0;
					for (int i = 0; i < dHorses.Count; ++i)
					{
						var dhor = dHorses[i];
						var conf = ConfHorse.Get(dhor.horseSn);
						// Horses whose sn has no config are logged and skipped, so they can never
						// hold the highest order.
						if (conf == null)
						{
							GameLog.JasonCai.Error("服务端推送的龙Sn找不到：{0}", dhor.horseSn);
							continue;
						}
						if (conf.order > tmpOrder)
						{
							tmpOrder = conf.order;
							tmpSn = dhor.horseSn;
						}
					}

					ConfHorse tmpNext = ConfHorse.Get(tmpSn);
					if (tmpNext.next > 0)
					{
						{
							msg.DHorse tmp = new msg.DHorse();
							tmp.horseSn = tmpNext.next;
							tmp.unlockExp = -1;
							return tmp;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Unloading here means the entities must be rebuilt by RequestPanelData before the panel
		/// shows again.
		/// </summary>
		public override void OnPanelHide()
		{
			base.OnPanelHide();

			UnloadHorseList();

			// Restores the settings captured in InitCameraAndHorsePosition, which undoes every
			// change SetCameraDistance made.
			if (m_depthOfFieldModel != null)
				m_depthOfFieldModel.settings = m_depthOfFieldSettings;

			Messenger.Broadcast((uint)MessengerEventDef.BtnClosedOnHorse);
			Messenger.Broadcast((uint)MessengerEventDef.GetHorseInfo);
		}

		public void OnPackagesClick()
		{
			Singleton<PanelManager>.Instance.Open<HorseEquipPacksPanel>();
		}

		/// <summary>
		/// Loads are asynchronous; the panel system is expected to poll IsPanelDataReady until they
		/// finish.
		/// </summary>
		public override bool RequestPanelData(object data)
		{
			LoadHorseList();

			return true;
		}

		public override bool IsPanelDataReady()
		{
			// The counter rises once per entity load started and falls in each load callback, so
			// zero means every model has arrived.
			return m_horseLoadingCount == 0;
		}

		/// <summary>
		/// Advances the camera transition first, then ticks every loaded entity with the same frame
		/// delta.
		/// </summary>
		public override void Update()
		{
			base.Update();

			UpdateCameraTransition(Time.deltaTime);

			for (int i = 0; i < m_horseList.Count; ++i)
			{
				if (m_horseList[i] != null)
					m_horseList[i].Update(Time.deltaTime);
			}
		}

		/// <summary>
		/// Picks the initial slot, then builds the entities. With more than 3 horses the search
		/// starts at the last one; it walks backwards and stops at the first horse IsHorseRed
		/// reports, for example 5 horses with red at 2 and 4 gives 4. If none is red,
		/// m_horseInitIdx keeps its starting value.
		/// </summary>
		private void LoadHorseList()
		{

			List<msg.DHorse> dHorses = HorseModel.Instance.AllHorse;
			if (dHorses.Count > 3)
			{
				m_horseInitIdx = dHorses.Count - 1;
			}

			for (int i = m_horseInitIdx; i >= 0; --i)
			{
				if ((i >= dHorses.Count))
				{
					continue;
				}
				var dhor = dHorses[i];
				if (HorseModel.Instance.IsHorseRed(dhor.horseSn))
				{
					m_horseInitIdx = i;
					break;
				}
			}

			msg.DHorse tmpNext = GetNextHorse();

			if (tmpNext != null)
			{
				// Appended last, so the placeholder takes the slot after all owned horses.
				dHorses.Add(tmpNext);
			}


			// A fresh list; a null entry stays in place for any horse lacking a config or model,
			// so the indices stay aligned with the scene children.
			m_horseList = new List<ShowEntity>();

			if (m_horseSceneInfo == null)
			{
				m_horseSceneInfo = SceneModule.Instance.GetSceneComponent<HorseSceneInfo>(m_panel.SceneName);
			}


			for (int i = 0; i < dHorses.Count; ++i)
			{
				int index = i;
				m_horseList.Add(null);
				msg.DHorse horse = dHorses[i];
				ConfHorse horseConfig = ConfHorse.Get(horse.horseSn);
				if (horseConfig == null)
					continue;
				ConfModel modelConfig = null;
				// Inactive horses load modelSn and active ones load uiModelSn.
				if (!horse.isActivate)
				{
					modelConfig = ConfModel.Get(horseConfig.modelSn);
				}
				else
				{
					modelConfig = ConfModel.Get(horseConfig.uiModelSn);
				}
				if (modelConfig != null)
				{
					m_horseLoadingCount++;

					ShowEntity horseEntity = new ShowEntity();
					m_horseList[index] = horseEntity;

					// Each horse is parented to the scene child with the same index.
					Transform parent = m_horseSceneInfo != null ? m_horseSceneInfo.transform.GetChild(i) : null;
					horseEntity.Init(modelConfig.sn, parent, (go) =>
					{
						// Decremented before setup, so readiness tracks arrival of the model, not
						// interaction setup.
						m_horseLoadingCount--;

						HorseInteraction interaction = go.GetComponent<HorseInteraction>();
						if (interaction == null)
							interaction = go.AddComponent<HorseInteraction>();

						GameObject infoObject = UniCore.SceneUtils.FindChild(go, "t_info");

						interaction.Init(index, horse, infoObject);
					});
				}
			}

		}

		/// <summary>
		/// Destroys each HorseInteraction before DeInit of its entity, then clears the list and the
		/// model's current horse so no stale entity stays referenced.
		/// </summary>
		private void UnloadHorseList()
		{
			foreach (ShowEntity item in m_horseList)
			{
				if (item != null)
				{
					if (item.gameObject != null)
					{
						HorseInteraction horseInteraction =
							item.gameObject.GetComponent<HorseInteraction>();

						if (horseInteraction != null)
							UnityEngine.Object.Destroy(horseInteraction);
					}

					item.DeInit();
				}
			}
			m_horseList.Clear();
			HorseModel.Instance.CurShowHorse = null;
		}

		/// <summary>
		/// Creates the camera target once, guarded by m_cameraTargetTrans, and captures the
		/// depth-of-field settings to restore later. It then drops each slot child to ground height
		/// and computes the swipe limits from the slots that have a horse entry. Finally it places
		/// the camera in the far view of m_horseInitIdx, with the target on the track line.
		/// </summary>
		private void InitCameraAndHorsePosition()
		{
			if (m_cameraTargetTrans == null)
			{
				var go = new GameObject("CameraTarget");

				m_cameraTargetTrans = go.transform;
				SceneModule.Instance.SetSceneTargetTransform( m_panel.SceneName,m_cameraTargetTrans);

				var camera = Camera.main;
				if (camera != null)
				{
					m_camera = camera.GetComponent<GameCamera>();

					var ppb = camera.GetComponent<PostProcessingBehaviour>();
					if (ppb != null)
					{
						m_depthOfFieldModel = ppb.profile.depthOfField;
						m_depthOfFieldSettings = m_depthOfFieldModel.settings;
					}
				}
			}

			if (m_horseSceneInfo == null)
			{
				m_horseSceneInfo = GameObject.FindObjectOfType<HorseSceneInfo>();
			}

			if (m_horseSceneInfo != null)
			{
				for (int i = 0; i < m_horseSceneInfo.transform.childCount; ++i)
				{
					Transform child = m_horseSceneInfo.transform.GetChild(i);
					Vector3 pos = child.position;
					pos.y = SceneModule.Instance.GetGroundHeight(pos.x, pos.z);
					child.position = pos;

					// GetComponent may return null; a null entry makes SetCameraToHorse and
					// UpdateCameraTransition fall back to the scene-wide values.
					m_horsePositionList.Add(child.GetComponent<HorsePositionInfo>());
				}
			}

			if (m_horseSceneInfo != null && m_horseSceneInfo.transform.childCount > 0)
			{
				// 计算相机移动限制
				m_cameraMoveMin = float.MaxValue;
				// Starting from the extremes lets the first projection set both limits; for
				// example projections -4, 0, 6 give limits -4 and 6.
				m_cameraMoveMax = float.MinValue;
				for (int i = 0; i < m_horseList.Count && i < m_horseSceneInfo.transform.childCount; ++i)
				{
					ShowEntity horse = m_horseList[i];

					// 统一重置驰马位置
					if (horse != null)
						horse.ResetPosition();

					Transform horseTrans = m_horseSceneInfo.transform.GetChild(i);
					float project = GetTrackProjection(horseTrans.transform.position);
					m_cameraMoveMin = Mathf.Min(project, m_cameraMoveMin);
					m_cameraMoveMax = Mathf.Max(project, m_cameraMoveMax);
				}

				SetCameraToHorse(m_horseInitIdx, false, true);
			}
		}

		/// <summary>
		/// Signed distance of position along the track's forward axis from the track origin; for
		/// example track at the origin facing +X and position (5,0,3) gives 5. Returns 0 when there
		/// is no track.
		/// </summary>
		private float GetTrackProjection(Vector3 position)
		{
			if (m_horseSceneInfo == null || m_horseSceneInfo.m_trackTrans == null)
			{
				return 0;
			}

			Transform track = m_horseSceneInfo.m_trackTrans;

			return Vector3.Dot((position - track.position), track.forward);
		}

		/// <summary>
		/// Inverse of GetTrackProjection: the point dist units along the track's forward axis.
		/// </summary>
		private Vector3 GetTrackPosition(float dist)
		{
			if (m_horseSceneInfo == null || m_horseSceneInfo.m_trackTrans == null)
			{
				return Vector3.zero;
			}

			Transform track = m_horseSceneInfo.m_trackTrans;

			return track.position + track.forward * dist;
		}

		/// <summary>
		/// Foot of the perpendicular from position onto the track line.
		/// </summary>
		private Vector3 GetTrackPosition(Vector3 position)
		{
			if (m_horseSceneInfo == null || m_horseSceneInfo.m_trackTrans == null)
			{
				return Vector3.zero;
			}

			Transform track = m_horseSceneInfo.m_trackTrans;

			return track.position + Vector3.Project((position - track.position), track.forward);
		}

		/// <summary>
		/// Remembers whether the touch began over UI, so a swipe started on a button does not move
		/// the camera.
		/// </summary>
		private void OnTouchStart(int fingerIndex, Vector2 position)
		{
			m_blockUI = UITools.IsPointerOverUIObject();
		}

		/// <summary>
		/// Slides the camera target along the track by the negated horizontal swipe, tripled on
		/// touch devices, then clamps it to the slot limits. For example swipeVector.x 20 with
		/// m_swipeSpeed 0.01 gives -0.2, or -0.6 with touch, so projection 1.0 becomes 0.4. Swipes
		/// are ignored while zoomed in or transitioning.
		/// </summary>
		private void OnSwipe(int fingerIndex, Vector2 startPosition, Vector2 position,
			TouchInput.SwipeType swipe, float swipeLength, Vector2 swipeVector)
		{
			if (m_blockUI || m_camera == null || m_cameraTargetTrans == null || m_isCameraZoomIn ||
				m_horseSceneInfo == null || m_isCameraTransition)
			{
				return;
			}

			float move = -swipeVector.x * m_horseSceneInfo.m_swipeSpeed;
			if (Input.touchSupported)
			{
				move *= 3f;
			}

			float project = GetTrackProjection(m_cameraTargetTrans.transform.position);
			project += move;
			project = Mathf.Clamp(project, m_cameraMoveMin, m_cameraMoveMax);
			m_cameraTargetTrans.position = GetTrackPosition(project);
		}

		private void OnPinch(float deltaPinch)
		{
			ScaleCamera(deltaPinch);
		}

		/// <summary>
		/// The placeholder (unlockExp -1) only opens its item and does not zoom. Any other horse
		/// zooms in, and all item UIs stay hidden until a zoom-out completes.
		/// </summary>
		private void OnHorseClick(int index)
		{

			if (Singleton<GuideManager>.Instance.isInGuide)
			{
				Singleton<GuideManager>.Instance.PlayNext(11, 1);
				Singleton<GuideManager>.Instance.PlayNext(10, 1);
			}

			if (index >= m_horseList.Count || m_isCameraZoomIn)
			{
				return;
			}

			ShowEntity tmp = m_horseList[index];

			var interaction = tmp.gameObject.GetComponent<HorseInteraction>();
			if (interaction.m_horse.unlockExp == -1)
			{
				interaction.m_horseItem.OnItemClick();
				return;
			}

			// The camera is first set to the far values because the zoom-in transition
			// interpolates from far to near.
			SetCameraToHorse(index, false, false);
			StartCameraTransition(true);

			SetAllHorseItemActive(false);
		}

		/// <summary>
		/// Refreshes each item before showing it, so the shown data is current.
		/// </summary>
		private void SetAllHorseItemActive(bool val)
		{
			for (int i = 0; i < m_horseList.Count; ++i)
			{
				ShowEntity tmp = m_horseList[i];
				if (tmp == null || tmp.gameObject == null)
				{
					continue;
				}
				var interaction = tmp.gameObject.GetComponent<HorseInteraction>();
				if (interaction != null)
				{
					if (val)
						interaction.m_horseItem.Update();

					interaction.m_horseItem.gameObject.SetActive(val);
				}
			}
		}

		/// <summary>
		/// Resets the timer. On zoom-out the target glides from its current spot to its projection
		/// on the track, because zoom-in placed it on the horse itself.
		/// </summary>
		private void StartCameraTransition(bool zoomIn)
		{
			m_isCameraTransition = true;
			m_cameraTransitionTime = 0;

			SetCameraZoomIn(zoomIn);

			m_isCameraTargetTransition = !zoomIn;
			if (m_isCameraTargetTransition && m_cameraTargetTrans != null)
			{
				m_startCameraTargetPos = m_cameraTargetTrans.transform.position;
				m_endCameraTargetPos = GetTrackPosition(m_startCameraTargetPos);
			}
		}

		/// <summary>
		/// Accumulates time and picks the near or far parameters, from the slot's HorsePositionInfo
		/// or from the scene defaults. A zoom-in uses the near time and curve and goes from far to
		/// near; a zoom-out does the reverse. At the end, smoothing returns only when zoomed out. A
		/// zoom-in selects the horse and opens its item, and a zoom-out shows all item UIs again.
		/// </summary>
		private void UpdateCameraTransition(float deltaTime)
		{
			if (!m_isCameraTransition || m_horseSceneInfo == null || m_camera == null)
			{
				return;
			}

			m_cameraTransitionTime += deltaTime;

			bool transitionEnd;
			HorsePositionInfo positionInfo = m_horsePositionList[m_curLookAtPositionIndex];
			if (positionInfo != null)
			{
				if (m_isCameraZoomIn)
				{
					transitionEnd = UpdateCameraTransition(m_cameraTransitionTime,
							positionInfo.m_timeNear, positionInfo.m_curveNear,
							positionInfo.m_distanceFar, positionInfo.m_pitchAngleFar, positionInfo.m_offsetFar,
							positionInfo.m_distanceNear, positionInfo.m_pitchAngleNear, positionInfo.m_offsetNear);
				}
				else
				{
					transitionEnd = UpdateCameraTransition(m_cameraTransitionTime,
							positionInfo.m_timeFar, positionInfo.m_curveFar,
							positionInfo.m_distanceNear, positionInfo.m_pitchAngleNear, positionInfo.m_offsetNear,
							positionInfo.m_distanceFar, positionInfo.m_pitchAngleFar, positionInfo.m_offsetFar);
				}
			}
			else if (m_isCameraZoomIn)
			{
				transitionEnd = UpdateCameraTransition(m_cameraTransitionTime,
					m_horseSceneInfo.m_timeNear, m_horseSceneInfo.m_curveNear,
					m_horseSceneInfo.m_distanceFar, m_horseSceneInfo.m_pitchAngleFar, m_horseSceneInfo.m_offsetFar,
					m_horseSceneInfo.m_distanceNear, m_horseSceneInfo.m_pitchAngleNear, m_horseSceneInfo.m_offsetNear);
			}
			else
			{
				transitionEnd = UpdateCameraTransition(m_cameraTransitionTime,
					m_horseSceneInfo.m_timeFar, m_horseSceneInfo.m_curveFar,
					m_horseSceneInfo.m_distanceNear, m_horseSceneInfo.m_pitchAngleNear, m_horseSceneInfo.m_offsetNear,
					m_horseSceneInfo.m_distanceFar, m_horseSceneInfo.m_pitchAngleFar, m_horseSceneInfo.m_offsetFar);
			}

			if (transitionEnd)
			{
				m_isCameraTransition = false;
				m_isCameraTargetTransition = false;

				if (m_camera != null)
					m_camera.isSmooth = !m_isCameraZoomIn;

				ShowEntity view = m_horseList[m_curLookAtPositionIndex];
				var interaction = view.gameObject.GetComponent<HorseInteraction>();

				if (m_isCameraZoomIn)
				{
					if (interaction != null)
					{
						interaction.m_horseItem.OnItemClick();
					}

					HorseModel.Instance.CurShowHorse = view;
				}
				else
				{
					SetAllHorseItemActive(true);
				}
			}
		}

		/// <summary>
		/// t is curTime/totalTime clamped to 0..1, for example 0.25 of 0.5 gives 0.5, and a
		/// non-positive total finishes at once. The curve remaps t, and the transition ends only
		/// when the curve yields exactly 1, so each curve must end at 1.
		/// </summary>
		private bool UpdateCameraTransition(float curTime, float totalTime, AnimationCurve curve,
			float startDistance, float startPitchAngle, Vector3 startOffset,
			float endDistance, float endPitchAngle, Vector3 endOffset)
		{

			float t = Mathf.Clamp01((totalTime > 0) ? (curTime / totalTime) : 1);
			t = curve.Evaluate(t);

			SetCameraDistance(Mathf.Lerp(startDistance, endDistance, t));
			m_camera.pitchAngle = Mathf.LerpAngle(startPitchAngle, endPitchAngle, t);
			m_camera.targetOffset = Vector3.Lerp(startOffset, endOffset, t);

			if (m_isCameraTargetTransition)
			{
				m_cameraTargetTrans.position = Vector3.Lerp(m_startCameraTargetPos, m_endCameraTargetPos, t);
			}

			return t == 1f;
		}

		/// <summary>
		/// Places the camera instantly and cancels any running transition. Indices beyond the scene
		/// children are ignored. setToTrack puts the target on the track line instead of on the
		/// horse's position.
		/// </summary>
		private void SetCameraToHorse(int index, bool near, bool setToTrack)
		{
			if (m_camera == null || m_cameraTargetTrans == null || m_horseSceneInfo == null ||
				index >= m_horseSceneInfo.transform.childCount)
			{
				return;
			}

			m_curLookAtPositionIndex = index;

			//锁定驰马
			Vector3 position = m_horseSceneInfo.transform.GetChild(index).position;
			m_cameraTargetTrans.position = setToTrack ? GetTrackPosition(position) : position;

			float distance;
			float pitchAngle;
			Vector3 offset;
			HorsePositionInfo positionInfo = m_horsePositionList[index];
			if (positionInfo != null)
			{
				if (near)
				{
					distance = positionInfo.m_distanceNear;
					pitchAngle = positionInfo.m_pitchAngleNear;
					offset = positionInfo.m_offsetNear;
				}
				else
				{
					distance = positionInfo.m_distanceFar;
					pitchAngle = positionInfo.m_pitchAngleFar;
					offset = positionInfo.m_offsetFar;
				}
			}
			else if (near)
			{
				distance = m_horseSceneInfo.m_distanceNear;
				pitchAngle = m_horseSceneInfo.m_pitchAngleNear;
				offset = m_horseSceneInfo.m_offsetNear;
			}
			else
			{
				distance = m_horseSceneInfo.m_distanceFar;
				pitchAngle = m_horseSceneInfo.m_pitchAngleFar;
				offset = m_horseSceneInfo.m_offsetFar;
			}

			SetCameraDistance(distance);
			m_camera.pitchAngle = pitchAngle;
			m_camera.targetOffset = offset;

			m_isCameraTransition = false;
			m_isCameraTargetTransition = false;

			SetCameraZoomIn(near);
		}

		/// <summary>
		/// Turns smoothing off at once. When zooming out, a coroutine on the panel turns it back on
		/// after the frame ends, but only if the camera is still zoomed out and no transition is
		/// running.
		/// </summary>
		private void SetCameraZoomIn(bool isCameraZoomIn)
		{
			m_isCameraZoomIn = isCameraZoomIn;

			// 平滑相机和放大相机会导致模型闪烁
			if (m_camera != null)
			{
				m_camera.isSmooth = false;

				if (!isCameraZoomIn)
				{
					m_panel.StartCoroutine(WaitForSetCameraSmooth());
				}
			}
		}

		private IEnumerator WaitForSetCameraSmooth()
		{
			yield return new WaitForEndOfFrame();

			if (m_camera != null)
			{
				m_camera.isSmooth = !m_isCameraZoomIn && !m_isCameraTransition;
			}
		}

		/// <summary>
		/// A positive pinch moves the camera closer; for example distance 10, delta 2 and
		/// m_scaleSpeed 0.5 give 9, clamped between the zoom limits. Pinches are ignored while
		/// zoomed in.
		/// </summary>
		private void ScaleCamera(float delta)
		{
			if (m_camera == null || m_horseSceneInfo == null || delta == 0 || m_isCameraZoomIn)
			{
				return;
			}

			float distance = m_camera.distance - delta * m_horseSceneInfo.m_scaleSpeed;

			// 设置相机距离
			SetCameraDistance(Mathf.Clamp(distance, m_horseSceneInfo.m_zoomInMinDist,
				m_horseSceneInfo.m_zoomOutMaxDist));
		}

		/// <summary>
		/// Also drives depth of field: t is the distance normalised between the min and max camera
		/// distances, for example 10 within 5..15 gives 0.5, which sets focus, aperture and focal
		/// length halfway. Equal bounds give t = 1 and avoid a division by zero.
		/// </summary>
		private void SetCameraDistance(float dist)
		{
			if (m_camera != null)
			{
				m_camera.distance = dist;
			}

			if (m_depthOfFieldModel != null && m_depthOfFieldModel.enabled && m_horseSceneInfo != null)
			{
				float t = 1;
				if (m_horseSceneInfo.m_maxCameraDistance != m_horseSceneInfo.m_minCameraDistance)
				{
					t = Mathf.Clamp01((dist - m_horseSceneInfo.m_minCameraDistance) /
						(m_horseSceneInfo.m_maxCameraDistance - m_horseSceneInfo.m_minCameraDistance));
				}

				DepthOfFieldModel.Settings settings = m_depthOfFieldModel.settings;
				settings.focusDistance = Mathf.Lerp(m_horseSceneInfo.m_minFocusDistance,
					m_horseSceneInfo.m_maxFocusDistance, t);
				settings.aperture = Mathf.Lerp(m_horseSceneInfo.m_minAperture,
					m_horseSceneInfo.m_maxAperture, t);
				settings.focalLength = Mathf.Lerp(m_horseSceneInfo.m_minFocalLength,
					m_horseSceneInfo.m_maxFocalLength, t);

				m_depthOfFieldModel.settings = settings;
			}
		}

		/// <summary>
		/// Tweens the current horse over 0.5 seconds back to its slot child's rotation, undoing any
		/// turn made while it was viewed.
		/// </summary>
		private void ResetCurHorseRotation()
		{
			if (m_horseSceneInfo == null || m_curLookAtPositionIndex >= m_horseSceneInfo.transform.childCount ||
				m_curLookAtPositionIndex >= m_horseList.Count)
			{
				return;
			}


			Transform transform = m_horseList[m_curLookAtPositionIndex].transform;
			Transform child = m_horseSceneInfo.transform.GetChild(m_curLookAtPositionIndex);
			transform.DORotate(child.eulerAngles, 0.5f);
		}

		/// <summary>
		/// Toggles both the entity visibility and the item UIs together.
		/// </summary>
		public override void OnUISceneShow(bool visible)
		{
			base.OnUISceneShow(visible);

			for (int i = 0; i < m_horseList.Count; ++i)
			{
				if (m_horseList[i] != null)
					m_horseList[i].Visible = visible;
			}

			SetAllHorseItemActive(visible);
		}

		private HorsePanel m_panel;
		/// <summary>
		/// Filled in InitCameraAndHorsePosition with one entry per scene child.
		/// </summary>
		private List<HorsePositionInfo> m_horsePositionList = new List<HorsePositionInfo>();
		/// <summary>
		/// Index i matches scene child i; entries can be null.
		/// </summary>
		private List<ShowEntity> m_horseList = new List<ShowEntity>();
		private HorseSceneInfo m_horseSceneInfo;
		private int m_horseLoadingCount;

		private Transform m_cameraTargetTrans;
		private GameCamera m_camera;

		// 景深效果
		private DepthOfFieldModel m_depthOfFieldModel;
		/// <summary>
		/// A copy of the profile settings taken before any change, restored on hide.
		/// </summary>
		private DepthOfFieldModel.Settings m_depthOfFieldSettings;
		
		// 查看的马的索引
		int m_curLookAtPositionIndex;

		// 相机移动时忽略滑动
		bool m_blockUI;

		// 相机移动限制
		private float m_cameraMoveMin;
		private float m_cameraMoveMax;

		// 进入马厩的相机过渡
		private bool m_isCameraTransition;
		private bool m_isCameraZoomIn;
		private float m_cameraTransitionTime;
		/// <summary>
		/// Chosen by LoadHorseList and not reset on hide, so a later load with 3 or fewer horses
		/// starts its search from the previous value.
		/// </summary>
		int m_horseInitIdx = 0;

		// 当进入马厩过渡时，相机的注视点也会跟随过渡
		private bool m_isCameraTargetTransition;
		/// <summary>
		/// Start and end of the target glide during a zoom-out.
		/// </summary>
		private Vector3 m_startCameraTargetPos;
		private Vector3 m_endCameraTargetPos;
	}
}
