/*
 * Shows the settings of a clear-appearance task bound to its view model, and turns colour text
 * typed into the colour box into a colour on that view model.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.Controls;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ModelProcessor.Tasks.ClearAppearanceTask
{
    /// <summary>
    /// Interaction logic for ClearAppearanceTaskView.xaml
    /// </summary>
    public partial class ClearAppearanceTaskView : UserControl
    {
        private readonly ClearAppearanceTaskVM vm;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public ClearAppearanceTaskView(ClearAppearanceTaskVM viewModel)
        {
            DataContext = viewModel;
            vm = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// One shared empty dictionary serves every call, instead of a new one for each text
        /// change.
        /// </summary>
        private static readonly Dictionary<Color?, string> EmptyDict = new Dictionary<Color?, string>();
        
        void OnSelectedColorTextEntered(object sender, TextChangedEventArgs e)
        {
            string ctxt = ((WatermarkTextBox)sender).Text.Trim();
            // Only trimmed text of exactly seven characters, such as #FF8000, is parsed, and
            // shorter text like #FFF is ignored. Nothing is set unless ColorFromString yields a
            // Color.
            if (ctxt.Length == 7 && ColorHelper.ColorFromString(ctxt, EmptyDict) is Color col)
                vm.ColorToClear = col;
        }
    }
}
