<?xml version="1.0" encoding="utf-8"?>
<!-- Report of a process result query: the serialized query result as nested lists of its elements and values. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:template match="/">
    <html lang="en">
      <head>
        <meta charset="utf-8" />
        <title>Process results</title>
      </head>
      <body style="font-family: sans-serif; font-size: 10pt">
        <h1>Process results</h1>
        <xsl:apply-templates select="*" />
      </body>
    </html>
  </xsl:template>
  <xsl:template match="*[*]">
    <div style="margin-left: 1em; border-left: 1px solid #ccc; padding-left: 0.5em">
      <b><xsl:value-of select="local-name()" /></b>
      <xsl:apply-templates select="*" />
    </div>
  </xsl:template>
  <xsl:template match="*">
    <div style="margin-left: 1em"><xsl:value-of select="local-name()" />: <xsl:value-of select="." /></div>
  </xsl:template>
</xsl:stylesheet>
