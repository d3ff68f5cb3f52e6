/*
 * Draws and tracks a defence line between two troops on the map. Setting TroopA or TroopB moves
 * the matching end of the line object if one exists. Toggling IsEnabled creates or removes that
 * line object on the DefenceLines layer. ShowCombatMarker and DestroyCombatMarker do the same for
 * a combat marker at the line's midpoint on the CombatMarkers layer. The model locator instance is
 * shared as a static.
 */
using System.Windows.Media;
using Cyvavio.Model;
using Cyvavio.Modules.Game.Views;
using System.Windows;

namespace Cyvavio.Modules.Game
{
    /// <summary>
    /// Holds a troop pair and an enabled flag in the same shape as DefenceLine's TroopA, TroopB and
    /// IsEnabled.
    /// </summary>
    public class DefenceLineBackup
    {
        public Troop TroopA;
        public Troop TroopB;
        public bool IsEnabled;        
    }

	public class DefenceLine
	{
        private static ModelLocator model = ModelLocator.GetInstance();

        private Troop troopA;
        private Troop troopB;

        public LineLO LO;
        public CombatMarkerLO CombatMarker;

        private bool isEnabled = false;

        public Troop TroopA
        {
            get { return troopA; }
            // With no line object yet, only the field changes; a null troop puts this end at (0,
            // 0).
            set
            {
                troopA = value;

                if (LO != null)
                    LO.BothPointA = (troopA != null) ? troopA.Position : new Point(0, 0);
            }
        }
        public Troop TroopB
        {
            get { return troopB; }
            set
            {
                troopB = value;

                if (LO != null)
                    LO.BothPointB = (troopB != null) ? troopB.Position : new Point(0, 0);
            }
        }
        public Player Owner
        {
            get
            {
                return (troopA == null) ? null : troopA.Owner;
            }
        }
        /// <summary>
        /// Needs both troops set, since it reads both positions.
        /// </summary>
        public Point LineCenter
        {
            get { return model.GameModule.MapHelper.MapLineCenter(troopA.Position, troopB.Position); }
        }
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            // Enabling needs troopA and its Owner, whose Id and colour seed the line object.
            // Disabling removes the object by that Id and drops the reference, so a later enable
            // builds a fresh one.
            set
            {
                if (value != isEnabled)
                {
                    isEnabled = value;

                    if (isEnabled && LO == null)
                    {
                        LO = new LineLO();
                        LO.BothId = troopA.Id;
                        LO.BothStroke = new SolidColorBrush(Owner.Color);
                        // Redraw runs after isEnabled is set, so its guard passes and the ends
                        // take the troop positions.
                        Redraw();

                        model.GameModule.Map.Layers[MapLayers.DefenceLines].AddLayerObject(LO);
                    }
                    else if (!isEnabled && LO != null)
                    {
                        model.GameModule.Map.Layers[MapLayers.DefenceLines].RemoveLayerObject(LO.BothId);
                        LO = null;
                    }
                }
            }
        }
        
        public DefenceLine(Troop troopA, Troop troopB)
		{
            // LO is still null here, so only the fields are assigned.
            TroopA = troopA;
            TroopB = troopB;
		}

        public void Redraw()
        {
            // Needs both troops and the enabled flag; LO exists whenever isEnabled is true and a
            // troop was set when enabling.
            if (troopA != null && troopB != null && isEnabled)
            {
                LO.BothPointA = troopA.Position;
                LO.BothPointB = troopB.Position;
                LO.BothStroke = LO.BothStroke; //redraw hax
            }
        }

        public void ShowCombatMarker()
        {
            // Calling again while a marker exists does nothing.
            if (CombatMarker == null)
            {
                CombatMarker = new CombatMarkerLO();
                CombatMarker.BothId = troopA.Id;
                CombatMarker.BothCenterPosition = LineCenter;
                // Shows the combined strength; for example, troops of 120 and 80 give 200.
                CombatMarker.BothArmySize = troopA.Count + troopB.Count;

                model.GameModule.Map.Layers[MapLayers.CombatMarkers].AddLayerObject(CombatMarker);
            }
        }
        /// <summary>
        /// Does nothing when no marker is shown; clearing the field lets ShowCombatMarker create a
        /// new one.
        /// </summary>
        public void DestroyCombatMarker()
        {
            if (CombatMarker != null)
            {
                model.GameModule.Map.Layers[MapLayers.CombatMarkers].RemoveLayerObject(CombatMarker.BothId);
                CombatMarker = null;
            }
        }
    }    
}
