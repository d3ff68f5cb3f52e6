/*
 * Game module that adds no work to the base Load and Unload, exposes the game module through a
 * private accessor, and has a ShowTutorial method taking a Tutorial.
 */
using Cyvavio.Model;
using Cyvavio.Service;
using Cyvavio.Service.MCGame;
using Cyvavio.Service.MSGame;
using Cyvavio.MapEngine;

namespace Cyvavio.Modules.Game
{
    public class TutorialModule : Module
	{
        private GameModule game { get { return model.GameModule; } }

        public TutorialModule() 
        {
        }

		public override void Load()
		{
            base.Load();
		}

        public override void Unload()
        {
            base.Unload();
        }

        public void ShowTutorial(Tutorial tutorial)
        {

        }
    } 
}
