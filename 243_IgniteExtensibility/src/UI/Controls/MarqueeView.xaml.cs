/*
 * Scrolls a row of text blocks from right to left across a canvas. The blocks sit in a linked list
 * in screen order. The first non-zero size queues a pass that places them one after another past
 * the right edge, then starts a timer. Each tick moves every block 0.5 to the left on the
 * dispatcher thread. A block that has fully left the view moves to the end of the list and is
 * placed after the last block. Unloaded stops the timer, and Loaded restarts it once scrolling has
 * begun.
 */
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class MarqueeView : Canvas
    {
        /// <summary>
        /// The head is the leftmost block, and recycling moves blocks from the front to the back.
        /// </summary>
        LinkedList<TextBlock> textBlocks = new LinkedList<TextBlock>();
        Timer timer = new Timer();
        bool _started = false;
        const double gap = 100;
        /// <summary>
        /// This value is in milliseconds, as System.Timers.Timer reads its Interval.
        /// </summary>
        const int timer_interval = 1;
        const double move_amount = 0.5;

        public MarqueeView()
        {
            InitializeComponent();
            
            // Temporary data during layout
            AddTextBlock("Calls Waiting: 0");
            AddTextBlock("Longest Waiting: 00:00");
            AddTextBlock("Agents Available: 3");
            AddTextBlock("Agents Idle: 3");
            AddTextBlock("Calls Offered: 27");
            AddTextBlock("Abandoned: 4%");
            AddTextBlock("Service Level: 100%");

            SizeChanged += OnSizeChanged;
            Unloaded += (s, e) => timer.Stop();
            Loaded += (s, e) => { if (_started) timer.Start(); };
            
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only the first size change with a real width sets up scrolling; _started blocks
            // later ones.
            if (ActualWidth == 0 || _started)
                return;

            _started = true;

            // Background priority lets pending layout finish first, so the blocks' ActualWidth and
            // ActualHeight are known.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback((state) =>
            {
                LinkedListNode<TextBlock> block = textBlocks.First;
                while (block != null)
                {
                    if (Height == 0 || (double.IsNaN(Height) && block.Value.ActualHeight != 0))
                        Height = block.Value.ActualHeight;

                    // Example: a canvas width of 800 puts the first block at 900. If that block is
                    // 150 wide, the second goes to 1150.
                    if (block.Previous != null)
                        SetLeft(block.Value, GetLeft(block.Previous.Value) + block.Previous.Value.ActualWidth + gap);
                    else
                        SetLeft(block.Value, this.ActualWidth + gap);
                    block = block.Next;
                }
                return null;
            }), null);

            timer.Interval = timer_interval;
            timer.Elapsed += timer_Elapsed;
            timer.Start();
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs off the UI thread, so all canvas work goes through the dispatcher.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback((state) =>
            {
                LinkedListNode<TextBlock> block = textBlocks.First;
                // The original last node bounds the walk, so a block appended during this tick is
                // not moved twice.
                LinkedListNode<TextBlock> back = textBlocks.Last;

                while (block != null)
                {
                    LinkedListNode<TextBlock> next = block.Next;

                    double left = GetLeft(block.Value) - move_amount;

                    // Example: a 150-wide block is recycled once its left edge passes -250.
                    if (left < -(block.Value.ActualWidth + gap))
                    {
                        textBlocks.Remove(block);
                        double prev = GetLeft(back.Value);
                        textBlocks.AddLast(block);

                        // Scenario for Textblock larger than viewing canvas we push the other textblocks to the right.
                        if (prev + back.Value.ActualWidth + gap > this.ActualWidth)
                        {
                            // Example: on a canvas 800 wide, a last block at 700 that is 300 wide
                            // gives 1100. If it sat at 300, the sum of 700 lies inside the view,
                            // so the block starts at 900.
                            left = prev + back.Value.ActualWidth + gap;
                        }
                        else { left = this.ActualWidth + gap; }
                        

                    }
                    SetLeft(block.Value, left);
                    block = block == back ? null : next;
                }
                return null;
            }), null);
        }

        private void AddTextBlock(string Text)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Text = Text;
            textBlock.FontSize = 20;
            textBlock.Foreground = Brushes.White;
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            this.Children.Add(textBlock);
            Canvas.SetTop(textBlock, 0);
            // -999 keeps the block out of view until the first placement.
            Canvas.SetLeft(textBlock, -999);
            textBlocks.AddLast(textBlock);
        }
    }
}
