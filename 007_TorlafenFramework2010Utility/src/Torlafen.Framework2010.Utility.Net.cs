/*
 * Lists the local machine's network adapter MAC or IP addresses by querying the WMI class
 * Win32_NetworkAdapterConfiguration. Both methods build the same WQL query, optionally limited to
 * IP-enabled adapters. Each then walks the results and adds one string per adapter whose property
 * is not null, skipping the rest. Every call returns a new collection, and the two methods share
 * no state.
 */
using System;
using System.Linq;
using System.Collections.Specialized;
using System.Net;
using System.Management;

namespace Torlafen.Framework2010.Utility
{
    /// <summary>
    /// 网络管理類
    /// </summary>
    public static class Net
    {
        /// <summary>
        /// 获取mac地址
        /// </summary>
        /// <param name="ipEnabledOnly">true--ip Enable 的adapter才返回 false--返回所有adapter</param>
        /// <returns>adpter的mac地址</returns>
        public static StringCollection GetMacAddress(bool ipEnabledOnly)
        {
            ManagementScope scope = new ManagementScope(@"root\cimv2");
            scope.Connect();
            string queryString = @"Select * From Win32_NetworkAdapterConfiguration";
            if (ipEnabledOnly)
            {
                // The leading space keeps the WHERE clause apart from the class name in the query
                // text.
                queryString += @" Where IPEnabled = True";
            }
            ObjectQuery query = new ObjectQuery(queryString);
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

            using ManagementObjectCollection queryResults = searcher.Get();
            StringCollection resultMacs = new StringCollection();
            string addr;
            foreach (ManagementObject result in queryResults)
            {
                if (result.GetPropertyValue("MACAddress") != null)
                {
                    // Upper-cases the address and strips both dash and colon separators, so
                    // "00-1a-2b-3c-4d-5e" becomes "001A2B3C4D5E".
                    addr = result.GetPropertyValue("MACAddress").ToString().ToUpper().Replace("-", String.Empty)
                        .Replace(":", String.Empty);

                    resultMacs.Add(addr);
                }
                // Each adapter object is disposed once its property has been read.
                result.Dispose();
            }
            // The collection is empty when no adapter matches or none reports a MAC address.
            return resultMacs;
        }

        /// <summary>
        /// 获取ip地址
        /// </summary>
        /// <param name="ipEnabledOnly">true--ip Enable 的adapter才返回 false--返回所有adapter</param>
        /// <returns>adpter的Ip地址</returns>
        public static StringCollection GetIPAddress(bool ipEnabledOnly)
        {
            ManagementScope scope = new ManagementScope(@"root\cimv2");
            scope.Connect();
            string queryString = @"Select * From Win32_NetworkAdapterConfiguration";
            if (ipEnabledOnly)
            {
                queryString += @" Where IPEnabled = True";
            }
            ObjectQuery query = new ObjectQuery(queryString);
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

            using ManagementObjectCollection queryResults = searcher.Get();
            StringCollection resultIPs = new StringCollection();
            string addr;
            foreach (ManagementObject result in queryResults)
            {
                if (result.GetPropertyValue("IPAddress") != null)
                {
                    object value = result.GetPropertyValue("IPAddress");
                    string[] ips = value as string[];
                    // Addresses are kept as written (IPv6 colons intact), several joined by ",".
                    addr = ips != null ? string.Join(",", ips) : value.ToString();

                    resultIPs.Add(addr);
                }
                result.Dispose();
            }
            // Each entry holds all addresses of one adapter, not a single address.
            return resultIPs;
        }
    }
}
