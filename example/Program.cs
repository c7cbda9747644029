/*
 * Builds a small game on the RhinoXNA library and runs a few frames without a window, printing the
 * state after each level frame. The game supplies subclasses of the library's types: a still
 * sprite, a player that walks and scores, a growing menu button, a menu, a score display, and a
 * level that adds a ship model, two enemies and shots. Main sets up an 800 x 600 adapter, shows
 * the error for drawing with no level, and draws one menu frame. It then registers the level and
 * steps it while moving the camera and ship, firing, removing the shot and killing an enemy. The
 * static frame count and the static mouse wheel value carry over between these steps.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RhinoXNA;
using RhinoXNA.RhinoGraphics.Rhino2D;
using RhinoXNA.RhinoGraphics.Rhino2D.RhinoHUD;
using RhinoXNA.RhinoUtilities;

namespace Example
{
    /// <summary>
    /// A sprite of the level that stands still.
    /// </summary>
    public class Scenery : SpriteEntity
    {
        public Scenery(RhinoXNAAdapter adapter, List<String> fields) : base(adapter, fields) { }

        /// <summary>
        /// With an empty Animate the sprite has no per-frame change of its own.
        /// </summary>
        protected override void Animate(GameTime gameTime) { }
    }

    /// <summary>
    /// The player walks right by MovementSpeed and scores 10 points a frame.
    /// </summary>
    public class Hero : RhinoPlayer2D
    {
        public Hero(RhinoXNAAdapter adapter, List<String> fields) : base(adapter, fields)
        {
            // Each AnimateImpl then moves the hero 4 to the right, so X 100 becomes 104 after one
            // update.
            MovementSpeed = 4;
        }

        protected override void AnimateImpl(GameTime gameTime)
        {
            Position = new Vector2(Position.X + MovementSpeed, Position.Y);
            // Score grows by 10 on each update, so three updates give 30.
            Score += 10;
        }
    }

    /// <summary>
    /// A menu button that grows a little on each Update.
    /// </summary>
    public class MenuButton : IMenuItem
    {
        public MenuButton(RhinoXNAAdapter adapter, List<String> fields) : base(adapter, fields)
        {
            // The button is drawn through a Scenery built from the same field list, kept in the
            // base class's _sprite.
            _sprite = new Scenery(adapter, fields);
        }

        protected override void Animate(GameTime gameTime)
        {
            // Scale grows by 0.1 on both axes per Animate call, so (2, 1) becomes (2.1, 1.1).
            _sprite.Scale = new Vector2(_sprite.Scale.X + 0.1f, _sprite.Scale.Y + 0.1f);
        }
    }

    public class MainMenu : IMenu
    {
        public MainMenu(RhinoXNAAdapter adapter)
        {
            // The items come from menu.txt with the settings in game.properties; Update and Render
            // below walk this list in order.
            _menuItems = RhinoLoader.GetMenuItems(adapter, "game.properties", "menu.txt");
        }

        /// <summary>
        /// The argument is ignored; the items are loaded once in the constructor.
        /// </summary>
        public override void Initialize(string fileToLoad) { }

        public override void Update(GameTime gameTime)
        {
            foreach (IMenuItem item in _menuItems)
            {
                item.Update(gameTime);
            }
        }

        public override void Render()
        {
            foreach (IMenuItem item in _menuItems)
            {
                item.Render();
            }
        }
    }

    /// <summary>
    /// Shows the player's score, read on each Update.
    /// </summary>
    public class ScoreHUD : HUDComponent
    {
        private RhinoPlayer2D _player;
        private SpriteFont _font;
        private int _score;

        public ScoreHUD(RhinoXNAAdapter adapter, RhinoPlayer2D player) : base(adapter.SpriteBatch)
        {
            _player = player;
            _font = adapter.ContentManager.Load<SpriteFont>("font");
        }

        public override void Update(GameTime gameTime)
        {
            // The score is copied here, so Render shows the value from the last Update rather than
            // a live one.
            _score = _player.Score;
        }

        public override void Render()
        {
            // A fresh FontEntity is made on each Render at (400, 20), unrotated and at scale 1;
            // going by the font test, it is centred on that point.
            new FontEntity(_sBatch, _font, "Score:" + _score, new Vector2(400, 20), 0, new Vector2(1, 1)).Render();
        }
    }

    /// <summary>
    /// Sprites from level.txt, a ship model, two enemies, the score on the HUD and the ship's shots.
    /// </summary>
    public class FirstLevel : ILevel
    {
        private RhinoXNAAdapter _adapter;
        private PlayerCamera _camera;

        public ModelEntity Ship { get; private set; }
        public RhinoPlayer2D Player { get; private set; }

        public FirstLevel(RhinoXNAAdapter adapter, PlayerCamera camera)
        {
            _adapter = adapter;
            _camera = camera;
            _graphicsComp = RhinoLoader.GetGraphics(adapter, "game.properties", "level.txt");
            // The loader's classes come from its own load of Example.exe, so the player is found by
            // the library's type.
            Player = (RhinoPlayer2D)_graphicsComp.Find(c => c is RhinoPlayer2D);
            // One model is loaded and shared by the ship and both enemies.
            Model ship = adapter.ContentManager.Load<Model>("ship");
            // The ship starts at the origin with unit scale; the last argument is the radius of
            // its collision sphere, as the model test shows for 5.
            Ship = new ModelEntity(adapter.SpriteBatch, camera, adapter.AspectRatio, ship, new Vector3(0, 0, 0), new Vector3(1, 1, 1), 10);
            // Adding the ship to the graphics components makes the level draw and update it along
            // with the others.
            _graphicsComp.Add(Ship);
            // The two enemies stand 50 left and right of centre and 300 into the screen, and keep
            // a reference to this level.
            _characters.Add(new Enemy(ship, new Vector3(-50, 0, -300), new Vector3(1, 1, 1), 10, this));
            _characters.Add(new Enemy(ship, new Vector3(50, 0, -300), new Vector3(1, 1, 1), 10, this));
            // The HUD reads its score from the player found above.
            _hud.Add(new ScoreHUD(adapter, Player));
        }

        public Projectile Fire()
        {
            // Each shot starts where the ship is at the time of the call, at a fifth of its size,
            // with collision radius 2; a ship at (0, 0, 20) gives a shot at (0, 0, 20), which the
            // projectile test's 5 units per update take to (0, 0, 15) after the next frame.
            Projectile shot = new Projectile(_adapter.SpriteBatch, _camera, _adapter.AspectRatio, _adapter.ContentManager.Load<Model>("shot"), Ship.Position, new Vector3(0.2f, 0.2f, 0.2f), 2);
            // Listing the shot in _projectiles is what lets the level's Update move it and
            // RequestProjectileRemoval find it.
            _projectiles.Add(shot);
            return shot;
        }

        /// <summary>
        /// The shots are drawn first, so the HUD stays on top.
        /// </summary>
        public override void Render()
        {
            foreach (Projectile p in _projectiles)
            {
                p.Render();
            }
            // The base draws the graphics components and then the HUD parts, as the level render
            // test checks.
            base.Render();
        }
    }

    public static class Program
    {
        /// <summary>
        /// Numbers the level frames; it is never reset, so it counts up across calls to Frame.
        /// </summary>
        private static int _frame;

        private static void Frame(RhinoXNAAdapter adapter, FirstLevel level, PlayerCamera camera)
        {
            // The prefix increment makes the first frame print as 1.
            Console.WriteLine("-- level frame " + ++_frame);
            level.Update(new GameTime());
            // Draws the level last passed to AddNewLevel.
            adapter.DrawLevel();
            Console.WriteLine("score " + level.Player.Score + ", enemies " + level.Enemies.Count + ", projectiles " + level.Projectiles.Count
                + ", ship sphere at " + level.Ship.CollisionSphere.Center + ", camera at " + camera.Position + " looking at " + camera.LookAt);
        }

        public static void Main(string[] args)
        {
            GraphicsDeviceManager graphics = new GraphicsDeviceManager();
            // With an 800 x 600 back buffer the aspect ratio is 4/3 and the safe area is (0, 0,
            // 800, 600), as the adapter test checks.
            RhinoXNAAdapter adapter = new RhinoXNAAdapter(new ContentManager("Content"), graphics, new SpriteBatch(graphics.GraphicsDevice), 800, 600);
            Console.WriteLine("screen: aspect ratio " + adapter.AspectRatio + ", safe area " + adapter.SCREEN_SAFE);
            // Each call gives 0, 1 or 2; the upper bound is excluded.
            Console.WriteLine("random lane in [0, 3): " + adapter.RandomInt(0, 3) + ", " + adapter.RandomInt(0, 3) + ", " + adapter.RandomInt(0, 3));

            Console.WriteLine("-- drawing before any level is set");
            try
            {
                // No level has been added yet, so this throws NullReferenceException with the
                // adapter's own message, which is printed instead of ending the program.
                adapter.DrawLevel();
            }
            catch (NullReferenceException e)
            {
                Console.WriteLine(e.Message);
            }

            Console.WriteLine("-- menu frame: the buttons grow as they update");
            adapter.AddNewMenu(new MainMenu(adapter));
            // The menu is updated before it is drawn, so the buttons are drawn at their grown
            // scale.
            adapter.Menu.Update(new GameTime());
            adapter.DrawMenu();

            // The camera measures the wheel against the value it last read, starting at
            // construction, so setting the wheel to 0 first makes the later += 240 the whole
            // change it sees.
            Mouse.ScrollWheelValue = 0;
            PlayerCamera camera = new PlayerCamera(new Vector3(0, 50, 200), new Vector3(0, 0, 0));
            FirstLevel level = new FirstLevel(adapter, camera);
            adapter.AddNewLevel(level);
            Frame(adapter, level, camera);

            Console.WriteLine("camera moved by (10, 0, 0), mouse wheel turned up by 240");
            // Moves both the position and the look-at point, giving (10, 50, 200) looking at (10,
            // 0, 0).
            camera.MoveCamera(new Vector3(10, 0, 0));
            Mouse.ScrollWheelValue += 240;
            camera.Update();
            Console.WriteLine("ship moved to (0, 0, 20), a shot fired");
            // The ship is set here, before Fire, so the shot starts at (0, 0, 20).
            level.Ship.Position = new Vector3(0, 0, 20);
            Projectile shot = level.Fire();
            Frame(adapter, level, camera);
            // The second frame moves the shot a further step toward negative Z.
            Frame(adapter, level, camera);

            Console.WriteLine("shot removed, first enemy killed");
            // The removal is only queued; the next Update takes the shot out before projectiles
            // move, so the frame below prints projectiles 0.
            level.RequestProjectileRemoval(shot);
            // The next level Update drops killed enemies, so the frame below prints enemies 1.
            level.Enemies[0].Kill();
            Frame(adapter, level, camera);
        }
    }
}
