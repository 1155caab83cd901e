/*
 * Draws the random-instance room map on a grid. ShowRooms first hides every grid cell. For each
 * room it then shows the cell at the room's position and loads a background chosen by whether the
 * room is over. Finished rooms also get a corridor overlay whose sprite and rotation come from
 * GetImgAndRota, which counts neighbours via IsNear. The extent of the room positions sets the
 * grid pivot before the grid is rotated 45 degrees. The current-room marker is reparented into the
 * current room's cell and counter-rotated.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
	public class TeamFightRoomsCtrl : BaseCtrl
	{
		TeamFightRoomsPanel m_panel;

		public override void Init()
		{
			base.Init();
			m_panel = Panel as TeamFightRoomsPanel;
		}

		public override void DeInit()
		{
			base.DeInit();
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			ShowRooms();
		}

		void ShowRooms()
		{
			var rinfo = RepModule.Instance.randomRepInfo;
			// Held by reference; each room is compared against it by identity to find the current
			// room's cell.
			var rcur = rinfo.rooms[RepModule.Instance.randomRepIdx];

			for (int i = 0; i < m_panel.gridRoom.transform.childCount; i++)
			{
				var cg = m_panel.gridRoom.transform.GetChild(i).GetComponent<CanvasGroup>();
				if( cg == null )
					continue;
				cg.alpha = 0;
			}

			// Despite the names, minx and miny end as the largest coordinates, starting from 0.
			// maxx and maxy end as the smallest, starting from the room count.
			int minx = 0;
			int miny = 0;
			int maxx = rinfo.rooms.Count;
			int maxy = rinfo.rooms.Count;

			Image imgcur = null;
			for (int i = 0; i < rinfo.rooms.Count; i++)
			{
				var room = rinfo.rooms[i];
				// Cells are looked up by position; a cell without an Image skips the room.
				var img = GetImg(room.posX, room.posY);
				if( img == null )
					continue;

				if (room.posX > minx)
					minx = room.posX;
				if (room.posY > miny)
					miny = room.posY;

				if (room.posX < maxx)
					maxx = room.posX;
				if (room.posY < maxy)
					maxy = room.posY;

				bool iscur = rcur == room;
				if (iscur)
					imgcur = img;

				bool over = RepModule.Instance.isRandomRepOver(i);
				if (over)
					ImageLoader.LoadSprite("ui_team_mapbg", img, false);
				else
					ImageLoader.LoadSprite("ui_team_mapbg01", img, false);

				img.GetComponent<CanvasGroup>().alpha = 1;

				// The cell's first child is the corridor overlay, shown only for rooms that are
				// over.
				var imgbg = img.transform.GetChild(0).GetComponent<Image>();
				if (!over)
				{
					imgbg.gameObject.SetActive(false);
					continue;
				}

				var filename = "ui_team_map001";
				var deg = GetImgAndRota(i, out filename);
				ImageLoader.LoadSprite(filename, imgbg, false);
				var vv = Vector3.zero;
				vv.z = deg;
				imgbg.transform.localRotation = Quaternion.Euler(vv);
			}

			// Centre of the occupied span in cell units. For example, rooms spanning x 1 to 3 give
			// (3+1+1)/2 = 2.5.
			var rx = (minx + maxx +1)/2.0f;
			var ry = (miny + maxy +1)/ 2.0f;

			var rot = Vector3.zero;
			rot.z = 45;
			var rect = m_panel.gridRoom.GetComponent<RectTransform>();
			if (rect != null)
			{
				// Pivot is normalised by the grid's column count, and y is flipped because UI
				// pivots grow upward. With 5 columns, rx 2.5 gives pivot x 0.5.
				rect.pivot = new Vector2(rx / m_panel.gridRoom.constraintCount, 1 - ry / m_panel.gridRoom.constraintCount);
			}
			m_panel.gridRoom.transform.localRotation = UnityEngine.Quaternion.Euler(rot);

			m_panel.imgCurRoom.transform.SetParent(imgcur.transform, false);
			var v = Vector3.zero;
			v.z = -45;
			// Cancels the grid's 45-degree turn, so the marker stays upright.
			m_panel.imgCurRoom.transform.localRotation = Quaternion.Euler(v);
		}

		class NearPort
		{
			public bool Up;
			public bool Down;
			public bool Left;
			public bool Right;
		}

		/// <summary>
		/// Counts the neighbours adjacent to room idx on each side. The count picks a sprite: one
		/// for a dead end, two for straight or corner, three for a T, four for a cross. The open
		/// sides pick a rotation in degrees.
		/// </summary>
		float GetImgAndRota(int idx, out string fileName)
		{
			float deg = 0;
			fileName = "ui_team_map001";
			var rinfo = RepModule.Instance.randomRepInfo;
			var rcur = rinfo.rooms[idx];

			var np = new NearPort();

			int near = 0;
			for (int i = 0; i < rinfo.rooms.Count; i++)
			{
				var room = rinfo.rooms[i];
				if (i == idx)
					continue;
				var s = IsNear(rcur, room);
				if (s != ENearPort.ENearPort_None)
				{
					near += 1;
					switch (s)
					{
						case ENearPort.ENearPort_Up:
							np.Up = true;
							break;
						case ENearPort.ENearPort_Down:
							np.Down = true;
							break;
						case ENearPort.ENearPort_Left:
							np.Left = true;
							break;
						case ENearPort.ENearPort_Right:
							np.Right = true;
							break;
					}
				}
			}

			// A dead end pointing down keeps 0 degrees. The room at index 0 uses map001 and others
			// use map006.
			if (near == 1)
			{
				fileName = "ui_team_map001";
				if (idx > 0)
					fileName = "ui_team_map006";
				if (np.Up)
					deg = 180;
				else if (np.Left)
					deg = 270;
				else if (np.Right)
					deg = 90;
			}
			else if (near == 2)
			{
				if (np.Up && np.Down)
					fileName = "ui_team_map002";
				else if (np.Left && np.Right)
				{
					fileName = "ui_team_map002";
					deg = 90;
				}
				else
				{
					fileName = "ui_team_map003";
					// An up-right corner keeps 0 degrees.
					if (np.Up && np.Left)
						deg = 90;
					else if (np.Down && np.Right)
						deg = -90;
					else if (np.Down && np.Left)
						deg = 180;
				}
			}
			else if (near == 3)
			{
				fileName = "ui_team_map004";
				// Rotation is chosen by the missing side; a missing left side keeps 0 degrees.
				if (!np.Down)
					deg = 90;
				else if (!np.Right)
					deg = 180;
				else if (!np.Up)
					deg = -90;
			}
			else if (near == 4)
			{
				fileName = "ui_team_map005";
			}
			return deg;
		}

		Image GetImg(int x, int y)
		{
			var rep = ConfRandomRep.Get(RepModule.Instance.randomRepInfo.randomRepSn);
			// Row-major index. For example, with roomNumbers 5, position (2,3) gives 17.
			int idx = y * rep.roomNumbers + x;
			return m_panel.gridRoom.transform.GetChild(idx).GetComponent<Image>();
		}

		enum ENearPort
		{
			ENearPort_None = -1,
			ENearPort_Up = 0,
			ENearPort_Down = 1,
			ENearPort_Left = 2,
			ENearPort_Right = 3
		}

		/// <summary>
		/// Reports which side of room1 holds room2 when they differ by exactly one on a single
		/// axis. Up means room2's y is one smaller. Diagonal or distant rooms give None.
		/// </summary>
		ENearPort IsNear(DRandomRoom room1, DRandomRoom room2)
		{
			var ret = ENearPort.ENearPort_None;
			if (room1.posX == room2.posX)
			{
				if (room1.posY - room2.posY == 1)
					ret = ENearPort.ENearPort_Up;
				else if (room2.posY - room1.posY == 1)
					ret = ENearPort.ENearPort_Down;
			}
			else
			{
				if (room1.posY == room2.posY)
				{
					if (room1.posX - room2.posX == 1)
						ret = ENearPort.ENearPort_Left;
					else if (room2.posX - room1.posX == 1)
						ret = ENearPort.ENearPort_Right;
				}
			}
			return ret;
		}
	}
}
