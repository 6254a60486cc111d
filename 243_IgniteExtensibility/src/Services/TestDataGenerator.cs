/*
 * Produces pseudo-random sample values, such as integers, doubles, booleans, dates, durations,
 * text snippets, names and phone numbers, for filling models with test data. The static
 * constructor fills three pools of 100 values each, and the NextInteger, NextDouble and
 * NextBoolean properties hand those values out round-robin, each pool under its own lock, so
 * repeated reads cycle through the same 100 values. Each ranged generator scales one pooled value
 * into its requested range, so any one range yields at most 100 distinct results. All state is
 * static and shared by every caller and thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ignite.Extensibility.Services
{
    public class TestDataGenerator
    {
        static TestDataGenerator()
        {
            // Seeded from the clock's tick count truncated to int.
            random = new Random((int)DateTime.Now.Ticks);
            randIntegers = new List<int>();
            randDoubles = new List<double>();
            randBools = new List<bool>();
            nextIntegerIndex = 0;
            nextDoubleIndex = 0;
            nextBooleanIndex = 0;

            // initialize the lists
            for (int i = 0; i < 100; i++)
            {
                // Next(0, 100) excludes its upper bound, so pooled integers run from 0 to 99;
                // Next(0, 2) gives 0 or 1 for the booleans.
                randIntegers.Add(random.Next(0, 100));
                randDoubles.Add(random.NextDouble());
                randBools.Add(random.Next(0,2) == 1);

                // Sleeping before each reseed lets the tick count move on, so consecutive Random
                // instances get different seeds; the 100 sleeps make first use of the class take
                // at least one second.
                System.Threading.Thread.Sleep(10);
                random = new Random((int)DateTime.Now.Ticks);
            }
        }

        // lorum ipsum text used for message generation
        private const string lorum =
 "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Cras sollicitudin nisi hendrerit ante blandit " +
 "ac aliquam mi varius. Curabitur vulputate elit id dui consectetur placerat. Quisque id dapibus ipsum. Sed " +
 "lorem lacus, convallis vel scelerisque ut, molestie non arcu. Mauris interdum tempor risus, a porttitor " +
 "eros ultrices id. Praesent eu sagittis tortor. Fusce fringilla, odio sed consequat tempus, enim velit " +
 "condimentum purus, ac viverra sem mauris vitae risus. Fusce vel ligula lorem. Vestibulum sed dapibus est. " +
 "Nulla facilisi. Etiam ornare, nisi ac luctus mollis, libero nisl elementum erat, vel varius odio lectus ut " +
 "ipsum. Pellentesque ultrices purus eu lorem interdum vitae pretium orci vehicula. Ut nec turpis a ante " +
 "mattis placerat vitae ut urna. Vivamus id ante id quam ultricies pretium sit amet a dolor. Vestibulum " +
 "eget tellus eu mi adipiscing pretium ut aliquet ligula. Duis mollis nisl congue felis fermentum at pretium " +
 "ipsum fermentum. Nullam vehicula pellentesque velit, vel molestie erat tincidunt at. Vestibulum porta " +
 "libero eget risus viverra interdum. Cras nec sodales lorem. Suspendisse feugiat accumsan tincidunt. " +
 "Integer sed eros eget nulla convallis dignissim. Cras mollis viverra est a dictum. Duis porttitor venenatis " +
 "nunc, ut tristique dolor lobortis at. Cras lectus sem, consectetur vel lobortis at, vestibulum vel purus. " +
 "Quisque lacinia lacinia erat, vel vestibulum eros lobortis et. Duis et dui eu massa viverra posuere et ut " +
 "mauris. Cras gravida condimentum tortor vel vehicula. Fusce eu massa nec augue placerat dictum. Sed sed " +
 "facilisis mauris. Integer vitae erat purus. Maecenas varius tincidunt felis, vitae scelerisque elit " +
 "facilisis ac. Morbi sagittis odio quis nunc scelerisque malesuada accumsan lacus lobortis. Praesent " +
 "imperdiet condimentum sapien id consectetur. Cras nisl ante, semper non viverra nec, mattis id ligula. Nam " +
 "eu elementum felis. Vestibulum aliquam justo vitae sem sagittis quis volutpat leo cursus. Phasellus " +
 "dignissim neque non nisi ullamcorper faucibus. Integer vel ante sed nunc tincidunt ullamcorper. Duis " +
 "tempor libero non dui elementum vel iaculis ligula egestas. Suspendisse quis massa felis. Suspendisse in " +
 "egestas nunc. Phasellus vel justo turpis, at fermentum enim. Nam venenatis egestas libero eu accumsan. " +
 "Aliquam aliquet nisl nec tellus euismod pharetra. Nullam dictum lobortis nisi pulvinar dignissim. Nulla " +
 "imperdiet diam eu velit hendrerit rutrum. Vestibulum augue enim, adipiscing a pharetra sit amet, congue et " +
 "lacus. Sed vestibulum ante vel augue varius pretium. Nulla sed posuere purus. In lacinia, nisi ut laoreet " +
 "sagittis, mauris elit blandit velit, ut tincidunt elit neque ut ligula. Vivamus ligula leo, porta quis " +
 "placerat id, dapibus eget purus. Pellentesque suscipit lorem eu neque blandit at dictum purus sollicitudin. " +
 "Pellentesque tincidunt porta enim, vel rhoncus tortor ullamcorper eget. Quisque at lorem vel sapien " +
 "malesuada lobortis id a nisl. Maecenas vehicula laoreet velit id facilisis. Maecenas lacinia urna vitae " +
 "lectus placerat pretium. Aliquam nunc est, egestas in dictum a, venenatis vitae lacus. Donec a condimentum " +
 "ante. Morbi lacinia turpis sit amet lorem pulvinar non tempus risus eleifend. Curabitur velit magna, " +
 "dignissim at convallis a, pellentesque sit amet nisi. Phasellus imperdiet feugiat tempor. Nam ante urna, " +
 "scelerisque vel tempor vitae, faucibus in nibh. Donec a sem risus, in placerat arcu. Aliquam consequat, " +
 "erat eget malesuada sagittis, magna justo posuere est, quis euismod augue nisl vitae orci. Maecenas " +
 "euismod tempus enim, sed pretium nisl ultrices a. Fusce convallis turpis euismod magna facilisis " +
 "vestibulum. Donec bibendum feugiat mollis. In aliquet nisi vitae nisl feugiat non bibendum sapien varius. " +
 "Aliquam lobortis, nisl id volutpat commodo, mauris sapien laoreet eros, sit amet imperdiet turpis urna at " +
 "tortor. Ut venenatis sagittis risus in posuere. Aenean turpis tellus, eleifend ac sagittis ut, interdum in " +
 "urna. Donec imperdiet sodales commodo. Maecenas pharetra nibh at tortor imperdiet dictum. Nullam laoreet " +
 "laoreet elit, sit amet pharetra dui consequat condimentum. Quisque vel ante vitae nisi pellentesque " +
 "blandit. Donec pharetra, mi at venenatis ultrices, risus justo fringilla purus, sit amet rhoncus erat enim " +
 "quis tellus. Fusce nibh nibh, sodales tristique ultricies quis, ultrices vehicula nunc. In euismod rhoncus " +
 "lacus et facilisis. Phasellus quis lorem ut odio egestas venenatis. Nam non massa eget turpis ullamcorper " +
 "tristique non eu turpis. Nulla euismod eleifend urna eget suscipit. Vestibulum interdum pellentesque nisi " +
 "quis convallis. Donec dignissim luctus neque. Suspendisse facilisis dignissim vulputate. Sed et sem lorem, " +
 "non gravida ante. Nulla in augue facilisis lorem dignissim eleifend. Nunc posuere diam ac quam venenatis " +
 "quis dictum lorem molestie. Vestibulum ullamcorper hendrerit aliquet. Quisque tincidunt tempor eros a " +
 "vulputate. Nam fermentum dictum ligula a rutrum. Donec euismod orci sed ipsum congue ornare. Sed rutrum " +
 "ultrices tellus, sit amet vulputate nunc interdum a. Mauris pellentesque risus a mi luctus interdum congue " +
 "est pulvinar. Nullam lobortis arcu quis lacus volutpat sed sollicitudin neque lobortis. Suspendisse " +
 "porttitor dui sagittis quam ultrices dignissim. Lorem ipsum dolor sit amet, consectetur adipiscing elit. " +
 "Duis mattis elementum ante a aliquet. Aenean vitae tincidunt lacus. Duis aliquet ultricies metus non " +
 "aliquam. Nam varius lectus et arcu consectetur quis lacinia sem vestibulum. Praesent ultricies ligula sit " +
 "amet augue auctor pellentesque pharetra ante dapibus. Etiam lacus nisl, laoreet sed pretium eu, dignissim " +
 "eget leo. Morbi in vestibulum tortor. Donec lacinia, mauris ac pretium laoreet, velit metus consectetur " +
 "sapien, quis blandit nulla neque sit amet justo. Sed nec nisl ligula. Praesent ut risus a nisl hendrerit " +
 "tincidunt id eu leo. Nam sed lorem nec orci ultrices lobortis non ut magna. Nulla accumsan leo sed purus " +
 "rutrum ut venenatis orci elementum. Etiam semper turpis ac mauris molestie nec gravida orci facilisis. " +
 "Morbi ornare, libero in imperdiet condimentum, odio massa tempor nunc, at semper dui nibh eget diam. Proin " +
 "eu odio ac ante accumsan imperdiet a egestas felis. Fusce non pretium massa. Nulla sit amet turpis risus, " +
 "sed tincidunt lorem. Ut dapibus augue a erat tristique quis scelerisque arcu eleifend. Donec in elit a " +
 "magna bibendum rutrum. Fusce urna erat, hendrerit ut venenatis vel, volutpat non odio. Curabitur ante sem, " +
 "ultrices sed vehicula vel, ornare non velit. Cum sociis natoque penatibus et magnis dis parturient montes, " +
 "nascetur ridiculus mus. Donec ac ultricies elit. Mauris nunc ipsum, porta at commodo eu, pharetra nec " +
 "turpis. Etiam vulputate leo non dolor tempus at rutrum urna porttitor. Nam condimentum consequat dolor, ut " +
 "ultrices.";

        // names used for name generation
        private static readonly string[] nameList = new string[]
        {"Alex B",
         "Dana K",
         "Pat N",
         "Robin T",
         "Sam G",
         "Terry J",
         "Morgan P",
         "Casey D",
         "Jordan E",
         "Taylor V",
         "Jamie O",
         "Lee Y",
         "Quinn Z",
         "Avery X",
         "Drew U"};

        /// <summary>
        /// Used to build the pools and by the empty-pool fallbacks in the Next properties.
        /// </summary>
        private static Random random;

        // lists of random numbers so our enqueue method has fewer calls to rand.
        private static List<int> randIntegers;
        private static List<double> randDoubles;
        private static List<bool> randBools;

        // index of the next value in each list; wraps back to the start when the list is exhausted.
        private static int nextIntegerIndex;
        private static int nextDoubleIndex;
        private static int nextBooleanIndex;

        /// <summary>
        /// Returns the next random integer.  Used for ticket sequence.
        /// </summary>
        public static int NextInteger
        {
            get
            {
                lock (randIntegers)
                {
                    if (randIntegers.Count() == 0)
                        return random.Next(0, 100);

                    // The index is advanced before it is read, so the first read returns entry 1
                    // and entry 0 is reached only after the wrap; with 100 entries the sequence is
                    // 1 to 99, then 0.
                    if (++nextIntegerIndex == randIntegers.Count())
                        nextIntegerIndex = 0;

                    return randIntegers[nextIntegerIndex];
                }
            }
        }

        /// <summary>
        /// Returns the next random double.  Used for ticket times.
        /// </summary>
        public static double NextDouble
        {
            get
            {
                lock (randDoubles)
                {
                    if (randDoubles.Count() == 0)
                        return random.NextDouble();

                    // Same advance-then-read cycle as NextInteger.
                    if (++nextDoubleIndex == randDoubles.Count())
                        nextDoubleIndex = 0;

                    return randDoubles[nextDoubleIndex];
                }
            }
        }

        /// <summary>
        /// Returns the next random boolean.  Used for ticket state.
        /// </summary>
        public static bool NextBoolean
        {
            get
            {
                lock (randBools)
                {
                    if (randBools.Count() == 0)
                        return random.Next(0, 1) == 1;

                    // Same advance-then-read cycle as NextInteger.
                    if (++nextBooleanIndex == randBools.Count())
                        nextBooleanIndex = 0;

                    return randBools[nextBooleanIndex];
                }
            }
        }

        /// <summary>
        /// Generates a random integer
        /// </summary>
        /// <param name="low">lower bound</param>
        /// <param name="high">upper bound</param>
        /// <returns>The random integer.</returns>
        public static int IntegerGenerator(int low, int high)
        {
            // Pooled integers are 0 to 99, so the offset is 0 to 0.99 of the span, rounded. For
            // (100, 999), a pooled 50 gives 0.5 * 899 = 449.5, which Math.Round rounds to the even
            // 450, so the result is 550; the largest pooled value, 99, gives 890.01, rounded to
            // 890, so the result is 990 and high is not reached for a span this wide.
            int integer = (int)Math.Round(((double)NextInteger / 100 * (high - low)));
            return low + integer;
        }

        /// <summary>
        /// Generates a random double
        /// </summary>
        /// <param name="low">lower bound</param>
        /// <param name="high">upper bound</param>
        /// <returns>The random double.</returns>
        public static double DoubleGenerator(double low, double high)
        {
            // The pooled double lies in [0, 1), so when high is above low the result lies in [low,
            // high).
            double random_double = (double)NextDouble * (high - low);
            return low + random_double;
        }

        /// <summary>
        /// Generates a random boolean.
        /// </summary>
        /// <returns>T/F</returns>
        public static bool BooleanGenerator()
        {
            return NextBoolean;
        }

        /// <summary>
        /// Generates a random date.
        /// </summary>
        /// <param name="pasthours">The maximum number of hours in the past.  If pastdate = 2, we return a date between (Now - 2) and (Now).</param>
        /// <returns>The random date.</returns>
        public static DateTime DateGenerator(double pasthours)
        {
            DateTime now = DateTime.Now;
            // Subtracting a fraction of pasthours places the result in (now - pasthours, now]; for
            // example, pasthours 2 with a pooled 0.25 gives a time 30 minutes ago.
            TimeSpan time = TimeSpan.FromHours(NextDouble * pasthours);
            return now - time;
        }

        /// <summary>
        /// Generates a random time.  Used for the Current Call Time (Ticket.State.Duration).
        /// </summary>
        /// <param name="maxhours">The maximum number of hours</param>
        /// <returns>The random timespan.</returns>
        public static TimeSpan TimeGenerator(double maxhours)
        {
            // The lower bound of one hour means any maxhours below 1 yields exactly one hour; for
            // example, maxhours 4 with a pooled 0.1 gives 0.4 hours, which becomes 1 hour, while a
            // pooled 0.5 gives 2 hours.
            return TimeSpan.FromHours(Math.Max(1, maxhours * NextDouble));
        }

        /// <summary>
        /// Generates a random message.
        /// </summary>
        /// <param name="length">The length of the message.</param>
        /// <returns>The message.</returns>
        public static string MessageGenerator(int length)
        {
            // The upper bound keeps offset plus length inside the text; a length larger than the
            // text makes the span negative, and Substring then throws ArgumentOutOfRangeException.
            int offset = IntegerGenerator(0, lorum.Length - length);

            string message = lorum.Substring(offset, length);

            // Leading dots and spaces are stripped first, so the slice starts at a word. A slice
            // made only of these characters becomes empty and is not capitalised.
            while (message.StartsWith(".") || message.StartsWith(" "))
            {
                message = message.Substring(1);
            }

            if (message.Length > 0)
            {
                // Inserting the upper-case copy and then deleting the original character at index
                // 1 changes only the first letter.
                message = message.Insert(0, message[0].ToString().ToUpper());
                message = message.Remove(1, 1);
            }

            // Appending a period when one is missing means the result can be one character longer
            // than length, or shorter when leading characters were stripped.
            if (!message.EndsWith("."))
                message += ".";

            return message;
        }

        /// <summary>
        /// Generates a random name.
        /// </summary>
        /// <returns>The name.</returns>
        public static string NameGenerator()
        {
            return RandomFromList(nameList);
        }

        /// <summary>
        /// Generates a random phone number
        /// </summary>
        /// <returns>The phone number.</returns>
        public static string PhoneNumberGenerator()
        {
            // Each part goes through IntegerGenerator's scaling, so the first two parts fall
            // between 100 and 990 and the last between 1000 and 9909.
            int area = IntegerGenerator(100, 999);
            int secondary = IntegerGenerator(100, 999);
            int remainder = IntegerGenerator(1000, 9999);
            return string.Format("({0}) {1}-{2}", area, secondary, remainder);
        }

        /// <summary>
        /// Get a random element from the specified list.
        /// </summary>
        /// <typeparam name="T">The type of element in the list.</typeparam>
        /// <param name="list">The list.</param>
        /// <returns>A random element from the list.</returns>
        public static T RandomFromList<T>(T[] list)
        {
            // Passing Count - 1 as high keeps the index inside the array; for the 15 names, 99/100
            // * 14 = 13.86 rounds to 14, the last index. The array must be non-empty: with no
            // elements high is -1 and the index becomes 0 or -1, and either one throws.
            return list[IntegerGenerator(0, list.Count() - 1)];
        }

        public static T RandomFromList<T>(System.Collections.Generic.List<T> list)
        {
            // Copies the list to an array so that both overloads use the same index scaling.
            return RandomFromList<T>(list.ToArray());
        }
    }
}
