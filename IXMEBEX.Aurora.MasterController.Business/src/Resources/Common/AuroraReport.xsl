<?xml version="1.0" encoding="utf-8"?>
<!-- The job report: turns a job's Report.xml into HTML. The page header comes from Header.xsl
     beside this file; images are named relative to the job folder (./Common/...). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:include href="Header.xsl"/>
  <xsl:output method="html" encoding="utf-8"/>

  <xsl:template match="/AuroraReport">
    <html>
      <head>
        <title>Aurora Report - Job <xsl:value-of select="JobInfo/@JobId"/></title>
        <style>
          body { font-family: sans-serif; font-size: 12px; }
          table { border-collapse: collapse; margin-bottom: 8px; }
          th, td { border: 1px solid #999999; padding: 2px 6px; text-align: left; }
        </style>
      </head>
      <body>
        <xsl:call-template name="Header"/>
        <h3>Job</h3>
        <xsl:apply-templates select="JobInfo" mode="attributes"/>
        <h3>Container</h3>
        <xsl:apply-templates select="SummaryReport/Container" mode="attributes"/>
        <xsl:apply-templates select="SummaryReport/Errors | SummaryReport/Warnings | SummaryReport/Infos"/>
        <h3>Streams</h3>
        <xsl:for-each select="Streams/StreamInfo">
          <h4>Stream <xsl:value-of select="@StreamCode"/> (<xsl:value-of select="@StreamType"/>)</h4>
          <xsl:apply-templates select="." mode="attributes"/>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>

  <!-- One row per attribute: its name and its value. -->
  <xsl:template match="*" mode="attributes">
    <table>
      <xsl:for-each select="@*">
        <tr>
          <th><xsl:value-of select="name()"/></th>
          <td><xsl:value-of select="."/></td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>

  <!-- Errors, Warnings or Infos: their counts, then one row per entry. -->
  <xsl:template match="Errors | Warnings | Infos">
    <h3><xsl:value-of select="name()"/> (<xsl:value-of select="@UniqueCount"/> unique, <xsl:value-of select="@InstanceCount"/> instances)</h3>
    <table>
      <tr><th>Id</th><th>Name</th><th>Count</th></tr>
      <xsl:for-each select="*">
        <tr>
          <td><xsl:value-of select="@Id"/></td>
          <td><xsl:value-of select="@Name"/></td>
          <td><xsl:value-of select="@Count"/></td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
