/*
 * Drives the flash lottery page: the constructor styles five number balls and up to two chance
 * balls from the game rules, fills in default colours where settings are empty, and hooks up both
 * buttons. Pressing generate asks the FlashViewModel held in BindingContext for a new series and
 * then spins the balls, while pressing play passes the current series to that view model. On the
 * first appearance after construction, the page also starts a background refresh of the view model
 * and plays the same spin. The static first flag links the constructor to OnAppearing, and
 * GetShapes supplies the ball and label pairs that the animation code walks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ResultatsLotoApp.ViewModels;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Helpers;

namespace ResultatsLotoApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlashLotoPage : ContentPage
    {
        /// <summary>
        /// Static, so every instance shares it; each constructor sets it to true and OnAppearing
        /// clears it, which limits the refresh and spin to the first appearance after a page is
        /// built.
        /// </summary>
        private static bool first;

        public FlashLotoPage()
        {
            InitializeComponent();

            btGenerer.Clicked += BtGenerer_Clicked;
            btJouer.Clicked += BtJouer_Clicked;

            var rule = GameRules.GetRules();
            // Paid editions hide the ad banner.
            if (rule.IsPayant)
            {
                adView.IsVisible = false;
            }
            lbGenererGrilleLoto.Text = string.Format(L10n.Localize(ResourceViews.GenererGrille), rule.AppName);
            btGenerer.Text = L10n.Localize(ResourceViews.Regenerer);
            lbOuGenererSurStats.Text = L10n.Localize(ResourceViews.OuGenererSurVosStats);

            // Empty colour settings for the number balls and for the chance-ball text are replaced
            // by defaults, written back onto the rules object returned by GetRules before any
            // FromHex call reads them.
            if (string.IsNullOrEmpty(rule.CouleurNumFlashGagnant))
            {
                rule.CouleurNumFlashGagnant = "#004799";
            }
            if (string.IsNullOrEmpty(rule.BordureCouleurNumFlashGagnant))
            {
                rule.BordureCouleurNumFlashGagnant = "#66adff";
            }
            if (string.IsNullOrEmpty(rule.TexteCouleurNumFlashGagnant))
            {
                rule.TexteCouleurNumFlashGagnant = "#ffffff";
            }
            if (string.IsNullOrEmpty(rule.TexteCouleurNumChanceFlashGagnant))
            {
                rule.TexteCouleurNumChanceFlashGagnant = "#ffffff";
            }
            this.boule1cercle.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumFlashGagnant);
            this.boule1cercle.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumFlashGagnant);
            this.texte1cercle.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumFlashGagnant);

            this.boule2cercle.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumFlashGagnant);
            this.boule2cercle.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumFlashGagnant);
            this.texte2cercle.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumFlashGagnant);

            this.boule3cercle.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumFlashGagnant);
            this.boule3cercle.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumFlashGagnant);
            this.texte3cercle.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumFlashGagnant);

            this.boule4cercle.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumFlashGagnant);
            this.boule4cercle.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumFlashGagnant);
            this.texte4cercle.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumFlashGagnant);

            this.boule5cercle.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumFlashGagnant);
            this.boule5cercle.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumFlashGagnant);
            this.texte5cercle.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumFlashGagnant);
            
            this.numeroChanceCercle.ShapeType = rule.NumChanceShapeType;
            this.numeroChanceCercle.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumChanceFlashGagnant);
            this.numeroChanceCercle.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumChanceFlashGagnant);
            this.texteChanceCercle.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumChanceFlashGagnant);
            // The second chance ball is styled only when the game uses exactly two chance numbers.
            if (rule.NbNumChances == 2)
            {
                this.numeroChanceCercle2.ShapeType = rule.NumChanceShapeType;
                this.numeroChanceCercle2.BorderColor = Xamarin.Forms.Color.FromHex(rule.BordureCouleurNumChanceFlashGagnant);
                this.numeroChanceCercle2.Color = Xamarin.Forms.Color.FromHex(rule.CouleurNumChanceFlashGagnant);
                this.texteChanceCercle2.TextColor = Xamarin.Forms.Color.FromHex(rule.TexteCouleurNumChanceFlashGagnant);
            }
            // Visibility follows the same count: NbNumChances 0 shows no chance ball, 1 shows the
            // first, and 2 shows both.
            this.numeroChanceCercle.IsVisible = rule.NbNumChances > 0;
            this.numeroChanceCercle2.IsVisible = rule.NbNumChances == 2;
            first = true;
        }

        /// <summary>
        /// Requires BindingContext to be a FlashViewModel; otherwise the as cast yields null and
        /// the call throws.
        /// </summary>
        void BtJouer_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as FlashViewModel).JouerSerie();
        }

        /// <summary>
        /// The new series is generated first, and only then are the balls spun.
        /// </summary>
        private void BtGenerer_Clicked(object sender, EventArgs e)
        {
            FlashViewModel vm = this.BindingContext as FlashViewModel;
            vm.GenererSerie();
            AnimationOrdonnanceur();
        }

        protected override async void OnAppearing()
        {
            if (first)
            {
                var vm = this.BindingContext as FlashViewModel;
                // The refresh runs on a task that is never awaited, so the spin starts at once
                // without waiting for the refreshed data.
                Task task = Task.Factory.StartNew(() => vm.DoRefresh(false));
                AnimationOrdonnanceur();
            }
            // Cleared on every appearance, so returning to the page later skips both the refresh
            // and the spin.
            first = false;
        }

        /// <summary>
        /// Returns the pairs in display order: the five numbers, then the first chance ball even
        /// when it is hidden, plus the second chance ball when NbNumChances is 2, giving 6 or 7
        /// pairs.
        /// </summary>
        private List<Tuple<XFShapeView.ShapeView, Label>> GetShapes()
        {
            var rule = GameRules.GetRules();
            List<Tuple<XFShapeView.ShapeView, Label>> listShapes = new List<Tuple<XFShapeView.ShapeView, Label>> {
                    { Tuple.Create(boule1cercle, texte1cercle) }, 
                    { Tuple.Create(boule2cercle, texte2cercle) }, 
                    { Tuple.Create(boule3cercle, texte3cercle) }, 
                    { Tuple.Create(boule4cercle, texte4cercle) }, 
                    { Tuple.Create(boule5cercle, texte5cercle) }, 
                    { Tuple.Create(numeroChanceCercle, texteChanceCercle) }
                };
            if (rule.NbNumChances == 2)
            {
                listShapes.Add(Tuple.Create(numeroChanceCercle2, texteChanceCercle2));
            }
            return listShapes;
        }

        private void AnimationOrdonnanceur(bool goOut=false)
        {
            // Every animation is built before any is committed, so all balls start spinning
            // together.
            List<Animation> listAnims = new List<Animation>();
            var stepTime = 500;
            var listShapes = GetShapes();
            foreach(var tuple in listShapes)
            {
                listAnims.Add(this.GetShapeAnimation(tuple, goOut));
            }

            // Each ball's animation lasts 500 ms and is ticked every 16 ms.
            var animationDuration = (uint)(stepTime);

            for (int j = 0; j < listShapes.Count; j++)
            {
                // Each animation is committed on its own shape under a name that counts down from
                // the list size: with 7 pairs, the first ball gets Loop7 and the last gets Loop1.
                listAnims[j].Commit(
                    listShapes[j].Item1,
                    "Loop" + (listShapes.Count - j),
                    16,
                    animationDuration,
                    null,
                    null,
                    null);
            }
            
        }

        Animation GetShapeAnimation(Tuple<XFShapeView.ShapeView, Label> shapeTuple, bool goOut)
        {

            Animation animation = new Animation();
            var shape = shapeTuple.Item1;
            var label = shapeTuple.Item2;

            // Rotation is reset to 0 before the end value is read, so every ball turns from 0 to
            // 1080 degrees, three full turns, over the duration the caller commits.
            shape.Rotation = 0;
            var createTextAnimation = new Animation(delegate(double d) {
                label.TextColor = (goOut) ? Color.Transparent : Color.White;
            }, 0, 1, Easing.SpringIn);

            var boxAnimation = new Animation(delegate(double d) {
                shape.Rotation = d;
            }, 0, shape.Rotation + 1080, Easing.SinInOut);
            // Only the rotation is added to the returned animation, and it spans the whole 0 to 1
            // range of the parent.
            animation.Add(0, 1, boxAnimation);

            return animation;
        }
    }
}
