using System;
using QUAVOVO.LaserTest4.Data;

namespace DataExample
{
    // Builds a few laser readings, checks them against limits and stores them in a SampleSet.
    internal static class Program
    {
        private static void Main()
        {
            // Ids are lower-cased; a device name gives the "device.id" form.
            var powerId = new PropertyId("Power", "laser1");
            Console.WriteLine("Property id: " + powerId);

            var powerInfo = new PropertyInfo<float>(powerId, "P", "Power", "Output power", "0.00", "mW");
            var tempInfo = new PropertyInfo<float>(new PropertyId("temperature"), "T", "Temperature", "Diode temperature", "0.0", "C");

            // min 0, max 100; values up to Low count as low, from High up as high.
            var limits = new PropertyLimits(0f, 100f, 90f, 10f) { Low = 10f, High = 90f };
            foreach (var v in new[] { -5f, 5f, 50f, 95f, 120f })
            {
                Console.WriteLine("  {0,6} mW -> {1}", v, limits.CheckValueAgainstLimits(v));
            }

            var set = new SampleSet();
            var readings = new[] { new[] { 12.5f, 24.1f }, new[] { 48.25f, 24.6f }, new[] { 99.75f, 25.3f } };
            foreach (var r in readings)
            {
                var power = new Property<float>(powerInfo, r[0]);
                var sample = new Sample(power, new Property<float>(tempInfo, r[1]));
                Console.WriteLine("Adding sample {0}  (power shown as {1})", sample, power.GetValueAsString(true, true));
                set.AddSample(sample);
            }
            Console.WriteLine("Sample count: " + set.SampleCount());

            // Ids are 1-based positions; anything outside 1..count gives null.
            for (int id = 0; id <= set.SampleCount() + 1; id++)
            {
                Sample s = set.GetSampleById(id);
                if (s == null)
                {
                    Console.WriteLine("Sample {0}: none", id);
                    continue;
                }
                IProperty p = s.Properties[powerId];
                Console.WriteLine("Sample {0}: power {1} ({2}), temperature {3}", id,
                    p.GetValueAsString(true, true), limits.CheckValueAgainstLimits((float)p.Value),
                    s.Properties["temperature"].GetValueAsString(true, true));
            }
            Console.WriteLine("First power: " + set.GetFirstSample().Properties[powerId].GetValueAsString());
            Console.WriteLine("Last power:  " + set.GetLastSample().Properties[powerId].GetValueAsString());
        }
    }
}
